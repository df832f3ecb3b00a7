using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
    public class AttemptFeedbackSampleObjectDescriptor : ZObjectDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "AttemptFeedbackSample", "AttemptFeedbackSampleInput", typeof(Veldetro.Core.Analytics.AttemptFeedbackSample), false, false, (byte)0)
        {
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_ScoreId_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_PartId_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_Digest_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_Lines_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_Praise_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_Stars_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new AttemptFeedbackSampleObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Id;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Id = ZTypeDescriptor.RequireReference<String>(val, "Id");
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).CreatedAt;
        }
        public override void SetValue(object o, object val)
        {
            Veldetro.Core.Analytics.AttemptFeedbackSample sample = (o as Veldetro.Core.Analytics.AttemptFeedbackSample);
            if ((o as Veldetro.Core.Analytics.AttemptFeedbackSample) is null)
                throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()));
            Object value = val;
            if (val == null)
                value = default(DateTime);
            sample.CreatedAt = (DateTime)value;
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_ScoreId_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_ScoreId_Property(IZTypeMap typeMap) : base(typeMap, "ScoreId", "scoreId", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).ScoreId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).ScoreId = ZTypeDescriptor.RequireReference<String>(val, "ScoreId");
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_PartId_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_PartId_Property(IZTypeMap typeMap) : base(typeMap, "PartId", "partId", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).PartId;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).PartId = ZTypeDescriptor.RequireReference<String>(val, "PartId");
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Title;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Title = ZTypeDescriptor.RequireReference<String>(val, "Title");
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_Digest_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_Digest_Property(IZTypeMap typeMap) : base(typeMap, "Digest", "digest", typeof(Veldetro.Core.Grading.Feedback.AttemptDigest), (Object)null, new HashSet<String> { (string)null }, (IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Digest;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Digest = ZTypeDescriptor.RequireReference<Veldetro.Core.Grading.Feedback.AttemptDigest>(val, "Digest");
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_Lines_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_Lines_Property(IZTypeMap typeMap) : base(typeMap, "Lines", "lines", typeof(List<String>), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Lines;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Lines = ZTypeDescriptor.RequireReference<List<String>>(val, "Lines");
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_Praise_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_Praise_Property(IZTypeMap typeMap) : base(typeMap, "Praise", "praise", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, true)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Praise;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Praise = val as System.String;
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_Stars_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_Stars_Property(IZTypeMap typeMap) : base(typeMap, "Stars", "stars", typeof(Int32), 0, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Stars;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Stars = (int)(val ?? 0);
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Uuid;
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<String, Object>), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).EventProperties;
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<String, Object>), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).EventTags;
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Log;
        }
    }

    public class AttemptFeedbackSampleObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public AttemptFeedbackSampleObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Context;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AttemptFeedbackSample ?? throw new NullReferenceException(String.Format("{0} is not a AttemptFeedbackSample", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
