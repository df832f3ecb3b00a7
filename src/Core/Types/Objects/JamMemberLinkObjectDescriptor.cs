/*
 * Describes each property of JamMemberLink to the IZ type map, with one ZPropertyDescriptor
 * subclass per member. Each subclass gives the base constructor the member's name, its camelCase
 * name and its declared type, and reads or writes the member through GetValue and SetValue on an
 * untyped object. Every accessor first casts its argument to JamMemberLink, so callers must pass
 * the owning link instance and not a member value. On a settable member, a required reference goes
 * through RequireReference, a nullable member takes an as-cast that lets null through, and
 * CreatedAt falls back to its default. Eight members are marked IsInherited; seven of those are
 * ignored for input and output, and six of the seven have only a getter.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Types.Objects;
using Veldetro.Core.Users;
using System;
using System.Collections.Generic;
// ReSharper disable All

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Navigation reference to the member the link starts from. FromMemberId is read and written by
    /// its own descriptor, so setting one of the two here leaves the other unchanged.
    /// </summary>
    public class JamMemberLinkObjectDescriptor_FromMember_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_FromMember_Property(IZTypeMap typeMap) : base(typeMap, "FromMember", "fromMember", typeof(JamMember), null, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            // If the target is not a JamMemberLink, for example a JamMember passed by mistake, the
            // as-cast yields null and the throw raises NullReferenceException with that runtime
            // type in its message, not InvalidCastException.
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.FromMember;
        }
        public override void SetValue(object o, object val) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            // A required member, so the incoming value goes through RequireReference with the
            // member name. Ping and UpdatedAt below use a plain as-cast and store null instead.
            _o.FromMember = RequireReference<JamMember>(val, "FromMember");
        }
    }
    /// <summary>
    /// Scalar string key that goes with FromMember. Get and set follow the same pattern as
    /// FromMember, with string as the declared and required type.
    /// </summary>
    public class JamMemberLinkObjectDescriptor_FromMemberId_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_FromMemberId_Property(IZTypeMap typeMap) : base(typeMap, "FromMemberId", "fromMemberId", typeof(string), null, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.FromMemberId;
        }
        public override void SetValue(object o, object val) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            // A string value goes through RequireReference, like the other id members on this
            // type.
            _o.FromMemberId = RequireReference<string>(val, "FromMemberId");
        }
    }
    /// <summary>
    /// Navigation reference to the member the link points to. It mirrors FromMember and is kept
    /// apart from ToMemberId in the same way.
    /// </summary>
    public class JamMemberLinkObjectDescriptor_ToMember_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_ToMember_Property(IZTypeMap typeMap) : base(typeMap, "ToMember", "toMember", typeof(JamMember), null, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.ToMember;
        }
        public override void SetValue(object o, object val) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            _o.ToMember = RequireReference<JamMember>(val, "ToMember");
        }
    }
    /// <summary>
    /// String key that goes with ToMember. It is written independently of the ToMember reference.
    /// </summary>
    public class JamMemberLinkObjectDescriptor_ToMemberId_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_ToMemberId_Property(IZTypeMap typeMap) : base(typeMap, "ToMemberId", "toMemberId", typeof(string), null, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.ToMemberId;
        }
        public override void SetValue(object o, object val) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            _o.ToMemberId = RequireReference<string>(val, "ToMemberId");
        }
    }
    /// <summary>
    /// Reference to the JamSession the link belongs to. It is required, unlike
    /// JamMember.GuestSession, which accepts null.
    /// </summary>
    public class JamMemberLinkObjectDescriptor_Session_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_Session_Property(IZTypeMap typeMap) : base(typeMap, "Session", "session", typeof(JamSession), null, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.Session;
        }
        public override void SetValue(object o, object val) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            _o.Session = RequireReference<JamSession>(val, "Session");
        }
    }
    /// <summary>
    /// String key that goes with Session. It is set on its own, without looking at the Session
    /// reference.
    /// </summary>
    public class JamMemberLinkObjectDescriptor_SessionId_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_SessionId_Property(IZTypeMap typeMap) : base(typeMap, "SessionId", "sessionId", typeof(string), null, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.SessionId;
        }
        public override void SetValue(object o, object val) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            _o.SessionId = RequireReference<string>(val, "SessionId");
        }
    }
    public class JamMemberLinkObjectDescriptor_Ping_Property : ZPropertyDescriptor {
        /// <summary>
        /// The trailing constructor flag is true here, as it is for UpdatedAt and KeyId. Every
        /// other descriptor in this file passes false.
        /// </summary>
        public JamMemberLinkObjectDescriptor_Ping_Property(IZTypeMap typeMap) : base(typeMap, "Ping", "ping", typeof(Nullable<ushort>), null, new HashSet<string> {  }, null, true) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.Ping;
        }
        public override void SetValue(object o, object val) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            // An as-cast to ushort?. A boxed ushort such as 42 is stored as 42, while null or a
            // value boxed as another type, such as an int 42, is stored as null and no exception
            // is raised.
            _o.Ping = (val as Nullable<ushort>);
        }
    }
    public class JamMemberLinkObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor {
        /// <summary>
        /// Non-nullable DateTime. Unlike UpdatedAt, it cannot hold null, so the setter has to pick
        /// a value when it gets null.
        /// </summary>
        public JamMemberLinkObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), null, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.CreatedAt;
        }
        public override void SetValue(object o, object val) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            // Null becomes default(DateTime), which is DateTime.MinValue. A boxed value of any
            // type other than DateTime fails the unboxing cast with InvalidCastException.
            _o.CreatedAt = (DateTime)(val ?? default(DateTime));
        }
    }
    public class JamMemberLinkObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor {
        /// <summary>
        /// Nullable timestamp, with the trailing flag set to true as on Ping.
        /// </summary>
        public JamMemberLinkObjectDescriptor_UpdatedAt_Property(IZTypeMap typeMap) : base(typeMap, "UpdatedAt", "updatedAt", typeof(Nullable<DateTime>), null, new HashSet<string> {  }, null, true) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.UpdatedAt;
        }
        public override void SetValue(object o, object val) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            // Same as-cast rule as Ping: a boxed DateTime is stored, and null or any other type
            // leaves UpdatedAt null.
            _o.UpdatedAt = (val as Nullable<DateTime>);
        }
    }
    /// <summary>
    /// Id is the only inherited member here that is settable and not ignored for input or output.
    /// </summary>
    public class JamMemberLinkObjectDescriptor_Id_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.Id;
        }
        public override void SetValue(object o, object val) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            // The id is a required string and goes through RequireReference like the other keys.
            _o.Id = RequireReference<string>(val, "Id");
        }
    }
    /// <summary>
    /// This member and the five that follow are inherited and ignored for both input and output.
    /// They do not override SetValue, so they can only be read through this descriptor.
    /// </summary>
    public class JamMemberLinkObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
        /// <summary>
        /// KeyId passes a true trailing flag, while ItemId and Uuid below pass false.
        /// </summary>
        public JamMemberLinkObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string> {  }, null, true) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.KeyId;
        }
    }
    public class JamMemberLinkObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string> {  }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.ItemId;
        }
    }
    public class JamMemberLinkObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string> {  }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.Uuid;
        }
    }
    /// <summary>
    /// The declared type is a string-keyed dictionary, and GetValue returns the instance the link
    /// holds.
    /// </summary>
    public class JamMemberLinkObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string> {  }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.EventProperties;
        }
    }
    /// <summary>
    /// Same shape as EventProperties: a dictionary that can only be read and is ignored for input
    /// and output.
    /// </summary>
    public class JamMemberLinkObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
        public JamMemberLinkObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string> {  }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.EventTags;
        }
    }
    public class JamMemberLinkObjectDescriptor_Log_Property : ZPropertyDescriptor {
        /// <summary>
        /// Exposes the link's IZLogger only through GetValue.
        /// </summary>
        public JamMemberLinkObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string> {  }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.Log;
        }
    }

    public class JamMemberLinkObjectDescriptor_Context_Property : ZPropertyDescriptor {
        /// <summary>
        /// Context is the one member in this file that is ignored for input and output and still
        /// settable.
        /// </summary>
        public JamMemberLinkObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string> {  }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            return _o.Context;
        }
        public override void SetValue(object o, object val)
        {
            JamMemberLink _o = o as JamMemberLink ?? throw new NullReferenceException($"{o.GetType()} is not a JamMemberLink");
            // The context is required, so a value goes through RequireReference in the same way as
            // the navigation references.
            _o.Context = RequireReference<IZContext>(val, "Context");
        }
    }
}
