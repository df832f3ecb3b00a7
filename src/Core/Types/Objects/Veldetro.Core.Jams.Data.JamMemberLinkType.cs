namespace Veldetro.Core.Types.Objects
{
    // Repeats what JamMemberLinkObjectDescriptor.cs declares in full; that copy is built.
#if DUPLICATE
    public class JamMemberLinkObjectDescriptor_FromMember_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// FromMember and FromMemberId are set separately; nothing here checks that the ID matches
        /// the member object.
        /// </summary>
        public JamMemberLinkObjectDescriptor_FromMember_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FromMember", "fromMember", typeof(Veldetro.Core.Jams.Data.JamMember), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).FromMember;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).FromMember = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Jams.Data.JamMember>(val, "FromMember");
        }
    }

    public class JamMemberLinkObjectDescriptor_FromMemberId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_FromMemberId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FromMemberId", "fromMemberId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).FromMemberId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).FromMemberId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "FromMemberId");
        }
    }

    public class JamMemberLinkObjectDescriptor_ToMember_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_ToMember_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ToMember", "toMember", typeof(Veldetro.Core.Jams.Data.JamMember), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).ToMember;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).ToMember = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Jams.Data.JamMember>(val, "ToMember");
        }
    }

    public class JamMemberLinkObjectDescriptor_ToMemberId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_ToMemberId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ToMemberId", "toMemberId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).ToMemberId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).ToMemberId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ToMemberId");
        }
    }

    public class JamMemberLinkObjectDescriptor_Session_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_Session_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Session", "session", typeof(Veldetro.Core.Jams.Data.JamSession), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).Session;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).Session = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Jams.Data.JamSession>(val, "Session");
        }
    }

    public class JamMemberLinkObjectDescriptor_SessionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_SessionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SessionId", "sessionId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).SessionId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).SessionId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "SessionId");
        }
    }

    public class JamMemberLinkObjectDescriptor_Ping_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Ping is unsigned, so negative values cannot be stored; null becomes 0.
        /// </summary>
        public JamMemberLinkObjectDescriptor_Ping_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Ping", "ping", typeof(uint), (uint)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).Ping;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).Ping = (uint) (val ?? (object)(uint)0);
        }
    }

    public class JamMemberLinkObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The default is DateTime.Now, read once when the descriptor is constructed, so it is
        /// fixed at type-map build time rather than at each use.
        /// </summary>
        public JamMemberLinkObjectDescriptor_CreatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), System.DateTime.Now, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).CreatedAt;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).CreatedAt = (System.DateTime) (val ?? (System.DateTime)System.DateTime.Now);
        }
    }

    public class JamMemberLinkObjectDescriptor_UpdatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_UpdatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UpdatedAt", "updatedAt", typeof(System.DateTime), System.DateTime.Now, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).UpdatedAt;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).UpdatedAt = (System.DateTime) (val ?? (System.DateTime)System.DateTime.Now);
        }
    }

    public class JamMemberLinkObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).Id;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    public class JamMemberLinkObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).KeyId;
        }
    }

    public class JamMemberLinkObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).ItemId;
        }
    }

    public class JamMemberLinkObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).Uuid;
        }
    }

    public class JamMemberLinkObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).EventProperties;
        }
    }

    public class JamMemberLinkObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).EventTags;
        }
    }

    public class JamMemberLinkObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).Log;
        }
    }

    public class JamMemberLinkObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberLinkObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).Context;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamMemberLink ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMemberLink")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
#endif

    public class JamMemberLinkObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Like JamConnectionOption, this uses a separate input name, "JamMemberLinkInput", and
        /// registers its own fields before the inherited hidden ones.
        /// </summary>
        public JamMemberLinkObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "JamMemberLink", "JamMemberLinkInput", typeof(Veldetro.Core.Jams.Data.JamMemberLink), false, false, (byte) 0)
        {
            LoadProperty(new JamMemberLinkObjectDescriptor_FromMember_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_FromMemberId_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_ToMember_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_ToMemberId_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_Session_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_SessionId_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_Ping_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_UpdatedAt_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new JamMemberLinkObjectDescriptor_Context_Property(typeMap));
        }
    }
}
