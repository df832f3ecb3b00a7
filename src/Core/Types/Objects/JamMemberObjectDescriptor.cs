/*
 * Registers the JamMember type with the IZ type map. JamMemberObjectDescriptor names the object
 * type and its input type, then loads one property descriptor per member and three method
 * descriptors from its constructor. Each property descriptor is a ZPropertyDescriptor subclass
 * whose GetValue and SetValue cast the untyped target to JamMember, throwing
 * NullReferenceException that names the runtime type when the cast fails. Setters differ in how
 * they treat null: required references go through RequireReference, optional ones use an as-cast
 * that keeps null, and value types fall back to a fixed default. Name and P2PConnectionOptions can
 * only be read and are flagged as ignored for input and output.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.P2P.Data;
using Veldetro.Core;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Types.Objects;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;
using System;
using System.Collections.Generic;
// ReSharper disable All

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Aggregate descriptor for JamMember. Its constructor is the single place where member
    /// descriptors are attached to the type.
    /// </summary>
    public class JamMemberObjectDescriptor : ZObjectDescriptor {
        /// <summary>
        /// Twenty-five LoadProperty calls and three LoadMethod calls run here. A new member on
        /// JamMember needs both its own descriptor class and a matching LoadProperty line, because
        /// nothing in this file discovers members on its own.
        /// </summary>
        public JamMemberObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "JamMember","JamMemberInput", typeof(JamMember), false, false, 0) {
    	    LoadProperty(new JamMemberObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_User_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_Index_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_Ping_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_ConnectionOptions_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_P2PConnectionOptions_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_GuestSession_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_GuestSessionId_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_MemberState_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_Install_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_InstallId_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_DayNum_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_MinutesConnected_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_ConnectedAt_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_DisconnectedAt_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new JamMemberObjectDescriptor_Context_Property(typeMap));
            LoadMethod(new JamMemberObjectDescriptor_GetUser_Method(typeMap));
            LoadMethod(new JamMemberObjectDescriptor_GetUserId_Method(typeMap));
            LoadMethod(new JamMemberObjectDescriptor_GetConnectionOptions_Method(typeMap));
        }
    }
    public class JamMemberObjectDescriptor_UserId_Property : ZPropertyDescriptor {
        /// <summary>
        /// UserId is the only member marked IsObservable. Like User and ConnectionOptions, it
        /// passes a set holding a single null entry where the others pass an empty set.
        /// </summary>
        public JamMemberObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string> { null }, null, false) {
            this.IsSettable = true;
            this.IsObservable = true;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.UserId;
        }
        public override void SetValue(object o, object val) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            // The user id is a required string and goes through RequireReference with its member
            // name.
            _o.UserId = RequireReference<string>(val, "UserId");
        }
    }
    public class JamMemberObjectDescriptor_User_Property : ZPropertyDescriptor {
        /// <summary>
        /// Declared as TuneUser and kept separate from UserId. Each is written by its own
        /// descriptor, and neither setter updates the other.
        /// </summary>
        public JamMemberObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(TuneUser), null, new HashSet<string> { null }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.User;
        }
        public override void SetValue(object o, object val) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            // The user reference is required, so it is not stored with an as-cast the way
            // GuestSession is.
            _o.User = RequireReference<TuneUser>(val, "User");
        }
    }
    public class JamMemberObjectDescriptor_Name_Property : ZPropertyDescriptor {
        /// <summary>
        /// Name has no SetValue override and is ignored for input and output, so it can only be
        /// read.
        /// </summary>
        public JamMemberObjectDescriptor_Name_Property(IZTypeMap typeMap) : base(typeMap, "Name", "name", typeof(string), null, new HashSet<string> {  }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.Name;
        }
    }
    public class JamMemberObjectDescriptor_Index_Property : ZPropertyDescriptor {
        /// <summary>
        /// (ushort)0 is given both as the constructor default and as the setter's fallback, so the
        /// two agree.
        /// </summary>
        public JamMemberObjectDescriptor_Index_Property(IZTypeMap typeMap) : base(typeMap, "Index", "index", typeof(ushort), (ushort)0, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.Index;
        }
        public override void SetValue(object o, object val) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            // Null becomes 0. Unboxing needs the exact type, so a boxed ushort 5 sets 5, while a
            // boxed int 5 throws InvalidCastException.
            _o.Index = (ushort)(val ?? (ushort)0);
        }
    }
    public class JamMemberObjectDescriptor_Ping_Property : ZPropertyDescriptor {
        /// <summary>
        /// Nullable ping, set up the same way as JamMemberLink's Ping, including the true trailing
        /// flag.
        /// </summary>
        public JamMemberObjectDescriptor_Ping_Property(IZTypeMap typeMap) : base(typeMap, "Ping", "ping", typeof(Nullable<ushort>), null, new HashSet<string> {  }, null, true) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.Ping;
        }
        public override void SetValue(object o, object val) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            // A boxed ushort is stored as given. Null, or a value boxed as any other type, leaves
            // Ping null.
            _o.Ping = (val as Nullable<ushort>);
        }
    }
    public class JamMemberObjectDescriptor_ConnectionOptions_Property : ZPropertyDescriptor {
        /// <summary>
        /// A list of JamConnectionOption that also passes a set containing a single null entry.
        /// </summary>
        public JamMemberObjectDescriptor_ConnectionOptions_Property(IZTypeMap typeMap) : base(typeMap, "ConnectionOptions", "connectionOptions", typeof(List<JamConnectionOption>), null, new HashSet<string> { null }, null, false) {
            this.IsSettable = true;
            // Names Member as the child property and sets Cascade as the child delete behavior for
            // this list.
            this.ChildPropertyName = "Member";
            this.ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.ConnectionOptions;
        }
        public override void SetValue(object o, object val) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            // The list is a required reference. An existing list object is passed to
            // RequireReference rather than being rebuilt here.
            _o.ConnectionOptions = RequireReference<List<JamConnectionOption>>(val, "ConnectionOptions");
        }
    }
    public class JamMemberObjectDescriptor_P2PConnectionOptions_Property : ZPropertyDescriptor {
        /// <summary>
        /// The list type is IZP2PConnectionOption. It can only be read and is ignored for input and
        /// output, like Name.
        /// </summary>
        public JamMemberObjectDescriptor_P2PConnectionOptions_Property(IZTypeMap typeMap) : base(typeMap, "P2PConnectionOptions", "p2PConnectionOptions", typeof(List<IZP2PConnectionOption>), null, new HashSet<string> {  }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.P2PConnectionOptions;
        }
    }
    public class JamMemberObjectDescriptor_GuestSession_Property : ZPropertyDescriptor {
        /// <summary>
        /// Optional session reference with a true trailing flag, in contrast to the required
        /// Session on JamMemberLink.
        /// </summary>
        public JamMemberObjectDescriptor_GuestSession_Property(IZTypeMap typeMap) : base(typeMap, "GuestSession", "guestSession", typeof(JamSession), null, new HashSet<string> {  }, null, true) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.GuestSession;
        }
        public override void SetValue(object o, object val) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            // An as-cast, so null or any object that is not a JamSession leaves GuestSession null
            // without an error.
            _o.GuestSession = (val as JamSession);
        }
    }
    public class JamMemberObjectDescriptor_GuestSessionId_Property : ZPropertyDescriptor {
        public JamMemberObjectDescriptor_GuestSessionId_Property(IZTypeMap typeMap) : base(typeMap, "GuestSessionId", "guestSessionId", typeof(string), null, new HashSet<string> {  }, null, true) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.GuestSessionId;
        }
        public override void SetValue(object o, object val) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            // Same optional rule as GuestSession: anything that is not a string, including null,
            // stores null.
            _o.GuestSessionId = (val as string);
        }
    }
    public class JamMemberObjectDescriptor_MemberState_Property : ZPropertyDescriptor {
        /// <summary>
        /// Enum member. There is no constructor default, and the setter supplies its own default.
        /// </summary>
        public JamMemberObjectDescriptor_MemberState_Property(IZTypeMap typeMap) : base(typeMap, "MemberState", "memberState", typeof(JamMemberState), null, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.MemberState;
        }
        public override void SetValue(object o, object val) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            // Null becomes JamMemberState.Host, so clearing the value through this descriptor sets
            // Host and does not leave the member unset.
            _o.MemberState = (JamMemberState)(val ?? JamMemberState.Host);
        }
    }
    public class JamMemberObjectDescriptor_Install_Property : ZPropertyDescriptor {
        /// <summary>
        /// Reference to the member's UserInstall, declared with a false trailing flag, unlike the
        /// optional GuestSession.
        /// </summary>
        public JamMemberObjectDescriptor_Install_Property(IZTypeMap typeMap) : base(typeMap, "Install", "install", typeof(UserInstall), null, new HashSet<string> {  }, null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            return _o.Install;
        }
        public override void SetValue(object o, object val) {
            JamMember _o = o as JamMember ?? throw new NullReferenceException($"{o.GetType()} is not a JamMember");
            // The install is required, so it goes through RequireReference with its member name.
            _o.Install = RequireReference<UserInstall>(val, "Install");
        }
    }

}
