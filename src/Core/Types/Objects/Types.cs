/*
 * Describes members of UserSkillSong and UserWebCam so a type map can read, write and invoke them
 * by name instead of touching the classes directly. Each property class wraps one member: GetValue
 * reads it, and the settable ones also override SetValue. Both methods first cast the incoming
 * object with `as` and throw NullReferenceException naming the real type if the cast fails.
 * Constructors pass names, the member type, a default and a tag set to the base, then set flags
 * such as IsSettable, IsInherited, IsInputIgnored, IsOutputIgnored and IsObservable.
 * UserWebCamObjectDescriptor builds the UserWebCam description by creating each property
 * descriptor and one method descriptor and loading them in its constructor. The GetHistories
 * descriptor forwards a query call to UserSkillSong.GetHistories.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;
using Veldetro.Core.Users.WebCams;

namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Describes UserSkillSong.DecayedAt as a settable, inherited DateTime property whose tag set
	/// holds "Full". Unlike the other UserSkillSong descriptors here, it is not input- or
	/// output-ignored.
	/// </summary>
	public class UserSkillSongObjectDescriptor_DecayedAt_Property : ZPropertyDescriptor {
		public UserSkillSongObjectDescriptor_DecayedAt_Property(IZTypeMap typeMap) : base(typeMap, "DecayedAt", "decayedAt", typeof(System.DateTime), null, new HashSet<string>() { "Full" }, null, false) {
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserSkillSong x = o as UserSkillSong;
			// A wrong type makes `as` yield null, which gives the message "X is not a
			// UserSkillSong". If o itself is null, the o.GetType() call inside the message throws
			// NullReferenceException first, so the caller still gets that exception type, but
			// without this text.
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSong");
			return x.DecayedAt;
		}
		
		public override void SetValue(object o, object val) {
			UserSkillSong x = o as UserSkillSong;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSong");
			// A null value resets the field to default(DateTime) rather than failing. Any other
			// value must be a boxed DateTime: the unboxing cast throws InvalidCastException for,
			// say, a string holding a date.
			x.DecayedAt = (val == null ?  default(System.DateTime) : (System.DateTime)val);
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Uuid is read-only through this descriptor, because it has no SetValue override and no
	/// IsSettable flag. It is also flagged as ignored on both input and output.
	/// </summary>
	public class UserSkillSongObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		public UserSkillSongObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserSkillSong x = o as UserSkillSong;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSong");
			return x.Uuid;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Exposes the EventProperties dictionary for reading only, with the same ignored and inherited
	/// flags as Uuid.
	/// </summary>
	public class UserSkillSongObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
		public UserSkillSongObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserSkillSong x = o as UserSkillSong;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSong");
			return x.EventProperties;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Exposes EventTags for reading only, with the same flags as EventProperties.
	/// </summary>
	public class UserSkillSongObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
		public UserSkillSongObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserSkillSong x = o as UserSkillSong;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSong");
			return x.EventTags;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Exposes the IZLogger held by the object for reading only. It is hidden from input and output
	/// like the other inherited infrastructure members.
	/// </summary>
	public class UserSkillSongObjectDescriptor_Log_Property : ZPropertyDescriptor {
		public UserSkillSongObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserSkillSong x = o as UserSkillSong;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSong");
			return x.Log;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Context is ignored on input and output yet still settable. It is the only UserSkillSong
	/// descriptor here with that combination, so code holding the descriptor can attach a context
	/// without it being exposed.
	/// </summary>
	public class UserSkillSongObjectDescriptor_Context_Property : ZPropertyDescriptor {
		public UserSkillSongObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserSkillSong x = o as UserSkillSong;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSong");
			return x.Context;
		}
		
		public override void SetValue(object o, object val) {
			UserSkillSong x = o as UserSkillSong;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSong");
			// The value and the property name "Context" go to the base class's RequireReference,
			// and the object's Context gets whatever that returns.
			x.Context = RequireReference<IZContext>(val, "Context");
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Describes GetHistories as a Query-type method with one optional-looking nullable int
	/// parameter named "limit", tagged "History", returning a UserScoreHistory array.
	/// </summary>
	public class UserSkillSongObjectDescriptor_GetHistories_Method : ZMethodDescriptor {
		public UserSkillSongObjectDescriptor_GetHistories_Method(IZTypeMap typeMap) : base(typeMap, "GetHistories", ApiExecutionType.Query, new List<ZParameterDescriptor>() {
				new ZParameterDescriptor(typeMap, "limit",typeof(int?), null, false, false, true)}, typeof(UserScoreHistory[]), new HashSet<string>() { "History" }, null, false) { }
		
		public override object Invoke(IZContext context, object o, params object[] args) {
			UserSkillSong x = o as UserSkillSong;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSong");
			// `args[0] as int?` maps a boxed int to its value, and null or any other type to null,
			// so a wrong argument type becomes "no limit passed" instead of an exception. An empty
			// args array throws IndexOutOfRangeException here.
			return x.GetHistories(args[0] as int?);
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Holds the full description of UserWebCam: every property descriptor below, plus the GetUser
	/// method descriptor.
	/// </summary>
	public class UserWebCamObjectDescriptor : ZObjectDescriptor {
		
		/// <summary>
		/// Registers the type under "UserWebCam" and the second name "UserWebCamInput", with
		/// typeof(UserWebCam) as the described CLR type.
		/// </summary>
		public UserWebCamObjectDescriptor(IZTypeMap typeMap)
		: base(typeMap, "UserWebCam", "UserWebCamInput", typeof(UserWebCam), false, false, 0) {
			
			// There is one LoadProperty call per property descriptor. A new property descriptor
			// class becomes part of this description only once it is created and passed to
			// LoadProperty here.
			LoadProperty(new UserWebCamObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_DeviceName_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_Index_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_Flags_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_FlagVal_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_Install_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_InstallId_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_Resolutions_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_ResolutionsArr_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_Resolution_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_ResolutionStr_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_CreatedAt_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_UpdatedAt_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_UserId_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_User_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_KeyId_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_ItemId_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new UserWebCamObjectDescriptor_Context_Property(typeMap));

			// GetUser is the only method loaded for UserWebCam.
			LoadMethod(new UserWebCamObjectDescriptor_GetUser_Method(typeMap));
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Id is settable and inherited, and it is visible on both input and output.
	/// </summary>
	public class UserWebCamObjectDescriptor_Id_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>(), null, false) {
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.Id;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// The value and the name "Id" go to the base RequireReference, and its result is
			// assigned to Id.
			x.Id = RequireReference<string>(val, "Id");
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// DeviceName is a plain settable string that is not inherited, as are the following
	/// non-infrastructure UserWebCam properties until UserId.
	/// </summary>
	public class UserWebCamObjectDescriptor_DeviceName_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_DeviceName_Property(IZTypeMap typeMap) : base(typeMap, "DeviceName", "deviceName", typeof(string), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.DeviceName;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			x.DeviceName = RequireReference<string>(val, "DeviceName");
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	public class UserWebCamObjectDescriptor_Index_Property : ZPropertyDescriptor {
		/// <summary>
		/// Passes (ushort)0 as the default to the base, matching the value SetValue uses for null.
		/// </summary>
		public UserWebCamObjectDescriptor_Index_Property(IZTypeMap typeMap) : base(typeMap, "Index", "index", typeof(ushort), (ushort)0, new HashSet<string>(), null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.Index;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// Null becomes 0. Otherwise val must be a boxed ushort: (object)(ushort)2 sets Index
			// to 2, but (object)2, a boxed int, throws InvalidCastException because unboxing
			// requires the exact type.
			x.Index = (val == null ? (ushort)0 : (ushort)val);
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	public class UserWebCamObjectDescriptor_Flags_Property : ZPropertyDescriptor {
		/// <summary>
		/// Flags can be set but is ignored on output, so responses carry FlagVal while Flags stays
		/// writable.
		/// </summary>
		public UserWebCamObjectDescriptor_Flags_Property(IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(WebCamFlags), null, new HashSet<string>(), null, false) {
			IsOutputIgnored = true;
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.Flags;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// Null becomes default(WebCamFlags), the zero value of the enum. Other values are
			// unboxed to WebCamFlags.
			x.Flags = (val == null ? default(WebCamFlags) : (WebCamFlags)val);
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	public class UserWebCamObjectDescriptor_FlagVal_Property : ZPropertyDescriptor {
		/// <summary>
		/// FlagVal is a settable uint with (uint)0 passed as its default.
		/// </summary>
		public UserWebCamObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(uint), (uint)0, new HashSet<string>(), null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.FlagVal;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// Null becomes 0. A boxed int such as (object)5 throws InvalidCastException, while
			// (object)5u sets 5.
			x.FlagVal = (val == null ? (uint)0 : (uint)val);
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Install holds the UserInstall object and is settable next to the separate InstallId string.
	/// </summary>
	public class UserWebCamObjectDescriptor_Install_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_Install_Property(IZTypeMap typeMap) : base(typeMap, "Install", "install", typeof(UserInstall), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.Install;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// Install and InstallId are set independently, and nothing here keeps them in step.
			x.Install = RequireReference<UserInstall>(val, "Install");
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	public class UserWebCamObjectDescriptor_InstallId_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_InstallId_Property(IZTypeMap typeMap) : base(typeMap, "InstallId", "installId", typeof(string), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.InstallId;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			x.InstallId = RequireReference<string>(val, "InstallId");
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	public class UserWebCamObjectDescriptor_Resolutions_Property : ZPropertyDescriptor {
		/// <summary>
		/// The tag set contains one null entry instead of being empty, so its Count is 1. The final
		/// base argument is true, as it is for the other Resolution* properties, UpdatedAt and
		/// KeyId.
		/// </summary>
		public UserWebCamObjectDescriptor_Resolutions_Property(IZTypeMap typeMap) : base(typeMap, "Resolutions", "resolutions", typeof(List<WebCamResolution>), null, new HashSet<string>() { null }, null, true) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.Resolutions;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// `as` turns null or a value of any other type into a null list without throwing.
			x.Resolutions = val as List<WebCamResolution>;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// ResolutionsArr is a string-typed property set separately from the Resolutions list.
	/// </summary>
	public class UserWebCamObjectDescriptor_ResolutionsArr_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_ResolutionsArr_Property(IZTypeMap typeMap) : base(typeMap, "ResolutionsArr", "resolutionsArr", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.ResolutionsArr;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// A non-string value silently becomes null.
			x.ResolutionsArr = val as string;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	public class UserWebCamObjectDescriptor_Resolution_Property : ZPropertyDescriptor {
		/// <summary>
		/// Like Resolutions, its tag set holds a single null entry.
		/// </summary>
		public UserWebCamObjectDescriptor_Resolution_Property(IZTypeMap typeMap) : base(typeMap, "Resolution", "resolution", typeof(WebCamResolution), null, new HashSet<string>() { null }, null, true) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.Resolution;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// A null value or a value of another type leaves Resolution null instead of throwing.
			x.Resolution = val as WebCamResolution;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// ResolutionStr is a string property set separately from Resolution.
	/// </summary>
	public class UserWebCamObjectDescriptor_ResolutionStr_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_ResolutionStr_Property(IZTypeMap typeMap) : base(typeMap, "ResolutionStr", "resolutionStr", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.ResolutionStr;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// A non-string value becomes null rather than an error.
			x.ResolutionStr = val as string;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// CreatedAt is a non-nullable DateTime, so null input cannot be stored as null.
	/// </summary>
	public class UserWebCamObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.CreatedAt;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// Null becomes default(DateTime), that is DateTime.MinValue, and values that are not
			// boxed DateTime throw InvalidCastException.
			x.CreatedAt = (val == null ?  default(System.DateTime) : (System.DateTime)val);
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// UpdatedAt is declared as DateTime?, unlike CreatedAt, so it can hold null.
	/// </summary>
	public class UserWebCamObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_UpdatedAt_Property(IZTypeMap typeMap) : base(typeMap, "UpdatedAt", "updatedAt", typeof(System.DateTime?), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.UpdatedAt;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// A boxed DateTime yields its value, while null or any other type yields null, leaving
			// UpdatedAt cleared without an exception.
			x.UpdatedAt = val as System.DateTime?;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// UserId is the only descriptor in this file flagged IsObservable. It is also inherited and
	/// carries the "Full" tag.
	/// </summary>
	public class UserWebCamObjectDescriptor_UserId_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string>() { "Full" }, null, false) {
			IsSettable = true;
			IsInherited = true;
			IsObservable = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.UserId;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// The value and the name "UserId" go to the base RequireReference, and its result is
			// assigned.
			x.UserId = RequireReference<string>(val, "UserId");
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// User holds the TuneUser object, tagged "Full" like UserId and settable separately from it.
	/// </summary>
	public class UserWebCamObjectDescriptor_User_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(TuneUser), null, new HashSet<string>() { "Full" }, null, false) {
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.User;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// Setting User here does not touch UserId, and setting UserId does not touch User.
			x.User = RequireReference<TuneUser>(val, "User");
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// KeyId is read-only and hidden on input and output. Unlike ItemId, it passes true as the
	/// final base argument.
	/// </summary>
	public class UserWebCamObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>(), null, true) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.KeyId;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// ItemId is read-only and hidden on input and output, and it passes false as the final base
	/// argument.
	/// </summary>
	public class UserWebCamObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.ItemId;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Matches the UserSkillSong Uuid descriptor but casts to UserWebCam.
	/// </summary>
	public class UserWebCamObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.Uuid;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Matches the UserSkillSong EventProperties descriptor, except that the cast is to UserWebCam.
	/// </summary>
	public class UserWebCamObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.EventProperties;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Matches the UserSkillSong EventTags descriptor, except that the cast is to UserWebCam.
	/// </summary>
	public class UserWebCamObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.EventTags;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Exposes the UserWebCam logger for reading only, hidden on input and output.
	/// </summary>
	public class UserWebCamObjectDescriptor_Log_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.Log;
		}
	}
}
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Like the UserSkillSong Context descriptor, this one is hidden on input and output but
	/// settable. It is the only UserWebCam descriptor with that combination.
	/// </summary>
	public class UserWebCamObjectDescriptor_Context_Property : ZPropertyDescriptor {
		public UserWebCamObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			return x.Context;
		}
		
		public override void SetValue(object o, object val) {
			UserWebCam x = o as UserWebCam;
			if (x == null) throw new System.NullReferenceException($"{o.GetType()} is not a UserWebCam");
			// Context is assigned whatever the base RequireReference returns for the value and the
			// name "Context".
			x.Context = RequireReference<IZContext>(val, "Context");
		}
	}
}
