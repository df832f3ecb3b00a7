using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
    public class BrowserPushRegistrationObjectDescriptor : ZObjectDescriptor
    {
        public BrowserPushRegistrationObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "BrowserPushRegistration", "BrowserPushRegistrationInput", typeof(Veldetro.Core.Notifications.BrowserPushRegistration), false, false, (byte)0)
        {
            LoadProperty(new BrowserPushRegistrationObjectDescriptor_Kind_Property(typeMap));
            LoadProperty(new BrowserPushRegistrationObjectDescriptor_Endpoint_Property(typeMap));
            LoadProperty(new BrowserPushRegistrationObjectDescriptor_P256dh_Property(typeMap));
            LoadProperty(new BrowserPushRegistrationObjectDescriptor_Auth_Property(typeMap));
            LoadProperty(new BrowserPushRegistrationObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new BrowserPushRegistrationObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new BrowserPushRegistrationObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new BrowserPushRegistrationObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new BrowserPushRegistrationObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class BrowserPushRegistrationObjectDescriptor_Kind_Property : ZPropertyDescriptor
    {
        public BrowserPushRegistrationObjectDescriptor_Kind_Property(IZTypeMap typeMap) : base(typeMap, "Kind", "kind", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).Kind;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).Kind = ZTypeDescriptor.RequireReference<String>(val, "Kind");
        }
    }

    public class BrowserPushRegistrationObjectDescriptor_Endpoint_Property : ZPropertyDescriptor
    {
        public BrowserPushRegistrationObjectDescriptor_Endpoint_Property(IZTypeMap typeMap) : base(typeMap, "Endpoint", "endpoint", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).Endpoint;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).Endpoint = ZTypeDescriptor.RequireReference<String>(val, "Endpoint");
        }
    }

    public class BrowserPushRegistrationObjectDescriptor_P256dh_Property : ZPropertyDescriptor
    {
        public BrowserPushRegistrationObjectDescriptor_P256dh_Property(IZTypeMap typeMap) : base(typeMap, "P256dh", "p256dh", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).P256dh;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).P256dh = ZTypeDescriptor.RequireReference<String>(val, "P256dh");
        }
    }

    public class BrowserPushRegistrationObjectDescriptor_Auth_Property : ZPropertyDescriptor
    {
        public BrowserPushRegistrationObjectDescriptor_Auth_Property(IZTypeMap typeMap) : base(typeMap, "Auth", "auth", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).Auth;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).Auth = ZTypeDescriptor.RequireReference<String>(val, "Auth");
        }
    }

    public class BrowserPushRegistrationObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public BrowserPushRegistrationObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(String), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).Uuid;
        }
    }

    public class BrowserPushRegistrationObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public BrowserPushRegistrationObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<String, Object>), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).EventProperties;
        }
    }

    public class BrowserPushRegistrationObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public BrowserPushRegistrationObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<String, Object>), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).EventTags;
        }
    }

    public class BrowserPushRegistrationObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public BrowserPushRegistrationObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).Log;
        }
    }

    public class BrowserPushRegistrationObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public BrowserPushRegistrationObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), (Object)null, new HashSet<String>(), (IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).Context;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Notifications.BrowserPushRegistration ?? throw new NullReferenceException(String.Format("{0} is not a BrowserPushRegistration", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
