using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
    public class AttemptFeedbackPageObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackPageObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<String, Object>), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackPage ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackPage", o.GetType()))).EventTags;
        }
    }

    public class AttemptFeedbackPageObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackPageObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackPage ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackPage", o.GetType()))).Log;
        }
    }

    public class AttemptFeedbackPageObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackPageObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackPage ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackPage", o.GetType()))).Context;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AttemptFeedbackPage ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackPage", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }

}
