/*
 * Supplies one property descriptor per member of SoundFontSample; SoundFontSampleObjectDescriptor
 * creates and registers each of them. Every GetValue and SetValue first casts its object with as,
 * and throws NullReferenceException naming the runtime type when the cast fails, so a descriptor
 * only works on SoundFontSample instances. Setters turn the untyped val into the member type in
 * one of three ways: an as-cast that stores null for null or mismatched input, an explicit cast
 * with a fallback for null, or RequireReference. Descriptors from Id onward are flagged
 * IsInherited. Of those also flagged as ignored for input and output, only Context has a SetValue
 * override here.
 */
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using Serilog;
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Synths;
namespace Veldetro.Core.Types.Objects
{
	public class SoundFontSampleObjectDescriptor_LoopStart_Property : ZPropertyDescriptor {
		/// <summary>
		/// The final true is passed here and for every other descriptor in this file whose setter
		/// stores through an as-cast. The value after the type is null, and the set after it is
		/// empty.
		/// </summary>
		public SoundFontSampleObjectDescriptor_LoopStart_Property(IZTypeMap typeMap) : base(typeMap, "LoopStart", "loopStart",
			typeof(uint?),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		/// <summary>
		/// Passing an object of the wrong type throws NullReferenceException; for a string the
		/// message reads "System.String is not a SoundFontSample". A null o also ends in
		/// NullReferenceException, raised by o.GetType() before the message is built.
		/// </summary>
		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).LoopStart;
		}
		/// <summary>
		/// val as uint? keeps a boxed uint and turns null or any other boxed type into null. For
		/// example, a boxed int 5 is stored as null, not 5.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).LoopStart = val as uint?;
		}
	}
	public class SoundFontSampleObjectDescriptor_LoopEnd_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_LoopEnd_Property(IZTypeMap typeMap) : base(typeMap, "LoopEnd", "loopEnd",
			typeof(uint?),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).LoopEnd;
		}
		/// <summary>
		/// As with LoopStart, only a boxed uint survives the as-cast. Nothing here checks LoopEnd
		/// against LoopStart.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).LoopEnd = val as uint?;
		}
	}
	public class SoundFontSampleObjectDescriptor_AssetId_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_AssetId_Property(IZTypeMap typeMap) : base(typeMap, "AssetId", "assetId",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).AssetId;
		}
		/// <summary>
		/// Any val that is not a string, including a number, leaves AssetId null.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).AssetId = val as string;
		}
	}
	public class SoundFontSampleObjectDescriptor_SourceFileId_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_SourceFileId_Property(IZTypeMap typeMap) : base(typeMap, "SourceFileId", "sourceFileId",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).SourceFileId;
		}
		/// <summary>
		/// Non-string input is stored as null, not converted with ToString.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).SourceFileId = val as string;
		}
	}
	public class SoundFontSampleObjectDescriptor_SourceSampleIndex_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_SourceSampleIndex_Property(IZTypeMap typeMap) : base(typeMap, "SourceSampleIndex", "sourceSampleIndex",
			typeof(ushort?),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).SourceSampleIndex;
		}
		/// <summary>
		/// val as ushort? stores null for a boxed int or uint. A caller must box a ushort, for
		/// example (ushort)3, for the index to be kept.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).SourceSampleIndex = val as ushort?;
		}
	}
	/// <summary>
	/// Channel is the one member in this file whose setter replaces null with a named fallback. Its
	/// constructor passes false as the final argument.
	/// </summary>
	public class SoundFontSampleObjectDescriptor_Channel_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_Channel_Property(IZTypeMap typeMap) : base(typeMap, "Channel", "channel",
			typeof(SoundFontChannel),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).Channel;
		}
		/// <summary>
		/// Null becomes SoundFontChannel.Mono. Any other val goes through the explicit cast, which
		/// throws InvalidCastException if the runtime cannot convert it.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).Channel = (SoundFontChannel)(val ?? SoundFontChannel.Mono);
		}
	}
	public class SoundFontSampleObjectDescriptor_LinkedSampleId_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_LinkedSampleId_Property(IZTypeMap typeMap) : base(typeMap, "LinkedSampleId", "linkedSampleId",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).LinkedSampleId;
		}
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).LinkedSampleId = val as string;
		}
	}
	public class SoundFontSampleObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt",
			typeof(System.DateTime),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).CreatedAt;
		}
		/// <summary>
		/// CreatedAt is not nullable, so a null val is replaced by default(DateTime), which is
		/// DateTime.MinValue. A boxed DateTime unboxes fine, while a date string throws
		/// InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).CreatedAt = (System.DateTime)(val ?? (System.DateTime)default);
		}
	}
	public class SoundFontSampleObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_UpdatedAt_Property(IZTypeMap typeMap) : base(typeMap, "UpdatedAt", "updatedAt",
			typeof(System.DateTime?),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).UpdatedAt;
		}
		/// <summary>
		/// Unlike CreatedAt, UpdatedAt keeps null. A value that is not a boxed DateTime, such as a
		/// date string, is also stored as null.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).UpdatedAt = val as System.DateTime?;
		}
	}
	public class SoundFontSampleObjectDescriptor_DeletedAt_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_DeletedAt_Property(IZTypeMap typeMap) : base(typeMap, "DeletedAt", "deletedAt",
			typeof(System.DateTime?),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).DeletedAt;
		}
		/// <summary>
		/// DeletedAt follows the same rule as UpdatedAt: only a boxed DateTime is kept, and
		/// everything else becomes null.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).DeletedAt = val as System.DateTime?;
		}
	}
	public class SoundFontSampleObjectDescriptor_Id_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			IsSettable = true;
			// Id is both settable and flagged IsInherited. It is the first descriptor in this file
			// to carry the inherited flag.
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).Id;
		}
		/// <summary>
		/// Conversion of val, and whatever checks apply to it, are left to the RequireReference
		/// extension, which receives "Id" as its name argument.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).Id = val.RequireReference<string>("Id");
		}
	}
	public class SoundFontSampleObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			// KeyId is excluded from both input and output. It is not marked IsSettable, and this
			// class overrides only GetValue.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).KeyId;
		}
	}
	public class SoundFontSampleObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			// ItemId has the same flags as KeyId, but its constructor passes false as the final
			// argument instead of true.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).ItemId;
		}
	}
	public class SoundFontSampleObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			// Uuid is read through this class only, like KeyId and ItemId.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).Uuid;
		}
	}
	public class SoundFontSampleObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties",
			typeof(Dictionary<string, object>),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			// EventProperties is typed as Dictionary<string, object> and hidden from input and
			// output, and only its getter is overridden.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).EventProperties;
		}
	}
	public class SoundFontSampleObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags",
			typeof(Dictionary<string, object>),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			// EventTags has the same type and flags as EventProperties.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).EventTags;
		}
	}
	public class SoundFontSampleObjectDescriptor_Log_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log",
			typeof(IZLogger),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			// The logger, typed as IZLogger, is excluded from input and output like the event
			// members, and has only a getter override.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).Log;
		}
	}
	public class SoundFontSampleObjectDescriptor_Context_Property : ZPropertyDescriptor {
		public SoundFontSampleObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context",
			typeof(IZ.Core.Contexts.IZContext),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			// Context is the one member in this file that is both ignored for input and output and
			// marked IsSettable, and it is the only one of those with a SetValue override.
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).Context;
		}
		/// <summary>
		/// Like Id, Context is converted by RequireReference, here typed as
		/// IZ.Core.Contexts.IZContext with "Context" as the name.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontSample ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontSample", o.GetType()))).Context = val.RequireReference<IZ.Core.Contexts.IZContext>("Context");
		}
	}
}
