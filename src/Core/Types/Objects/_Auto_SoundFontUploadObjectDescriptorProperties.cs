/*
 * Supplies the property descriptors that SoundFontUploadObjectDescriptor registers for
 * SoundFontUpload, one class per member. Each GetValue and SetValue casts its object to
 * SoundFontUpload with as, and throws NullReferenceException naming the runtime type when that
 * fails. Setters convert val in one of three ways: an as-cast that yields null on a mismatch, an
 * explicit cast with a fallback for null, or RequireReference for UploadId, SynthIds and Context.
 * Uuid, EventProperties, EventTags and Log are ignored for input and output and have only getter
 * overrides, while Context is ignored but settable.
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
	/// <summary>
	/// UploadId is the only upload-specific string member whose setter uses RequireReference; the
	/// other string members use as-casts.
	/// </summary>
	public class SoundFontUploadObjectDescriptor_UploadId_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_UploadId_Property(IZTypeMap typeMap) : base(typeMap, "UploadId", "uploadId",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			// Passing a SoundFontSample here, such as the value held in Sample, throws
			// NullReferenceException with a message ending "is not a SoundFontUpload".
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).UploadId;
		}
		/// <summary>
		/// The constructor passes false as its final argument, and the setter goes through
		/// RequireReference with the name "UploadId".
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).UploadId = val.RequireReference<string>("UploadId");
		}
	}
	public class SoundFontUploadObjectDescriptor_Kind_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_Kind_Property(IZTypeMap typeMap) : base(typeMap, "Kind", "kind",
			typeof(Veldetro.Core.WebPages.Editing.WebPageMediaKind),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Kind;
		}
		/// <summary>
		/// Kind uses a type from the web-page editing namespace. Null becomes
		/// WebPageMediaKind.Unknown, and a non-null val is cast to WebPageMediaKind, throwing
		/// InvalidCastException if it cannot be converted.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Kind = (Veldetro.Core.WebPages.Editing.WebPageMediaKind)(val ?? Veldetro.Core.WebPages.Editing.WebPageMediaKind.Unknown);
		}
	}
	public class SoundFontUploadObjectDescriptor_State_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_State_Property(IZTypeMap typeMap) : base(typeMap, "State", "state",
			typeof(Veldetro.Core.WebPages.Editing.WebPageMediaState),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).State;
		}
		/// <summary>
		/// State mirrors Kind: null falls back to WebPageMediaState.Unknown. As a result, after
		/// SetValue a missing state and an explicit Unknown cannot be told apart.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).State = (Veldetro.Core.WebPages.Editing.WebPageMediaState)(val ?? Veldetro.Core.WebPages.Editing.WebPageMediaState.Unknown);
		}
	}
	public class SoundFontUploadObjectDescriptor_Sample_Property : ZPropertyDescriptor {
		/// <summary>
		/// The set argument here holds a single null entry. It is the only non-empty set among
		/// these descriptors.
		/// </summary>
		public SoundFontUploadObjectDescriptor_Sample_Property(IZTypeMap typeMap) : base(typeMap, "Sample", "sample",
			typeof(SoundFontSample),
			null,
			new HashSet<string>{null},
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Sample;
		}
		/// <summary>
		/// val as SoundFontSample stores the sample, or null when val is null or any other type,
		/// such as a dictionary of fields.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Sample = val as SoundFontSample;
		}
	}
	public class SoundFontUploadObjectDescriptor_PackageId_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_PackageId_Property(IZTypeMap typeMap) : base(typeMap, "PackageId", "packageId",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).PackageId;
		}
		/// <summary>
		/// Non-string input leaves PackageId null.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).PackageId = val as string;
		}
	}
	public class SoundFontUploadObjectDescriptor_SynthIds_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_SynthIds_Property(IZTypeMap typeMap) : base(typeMap, "SynthIds", "synthIds",
			typeof(List<string>),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).SynthIds;
		}
		/// <summary>
		/// The list is converted by RequireReference as List&lt;string&gt;, with "SynthIds" as the
		/// name.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).SynthIds = val.RequireReference<List<string>>("SynthIds");
		}
	}
	/// <summary>
	/// The final true is passed here and for every other descriptor in this file whose setter
	/// stores through an as-cast.
	/// </summary>
	public class SoundFontUploadObjectDescriptor_ConversionReport_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_ConversionReport_Property(IZTypeMap typeMap) : base(typeMap, "ConversionReport", "conversionReport",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).ConversionReport;
		}
		/// <summary>
		/// The report text is stored as given, or as null. Nothing here checks it against
		/// ConversionReportSha256.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).ConversionReport = val as string;
		}
	}
	public class SoundFontUploadObjectDescriptor_ConversionReportSha256_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_ConversionReportSha256_Property(IZTypeMap typeMap) : base(typeMap, "ConversionReportSha256", "conversionReportSha256",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			true
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).ConversionReportSha256;
		}
		/// <summary>
		/// ConversionReportSha256 is an independent string: setting the report neither updates nor
		/// verifies this value.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).ConversionReportSha256 = val as string;
		}
	}
	public class SoundFontUploadObjectDescriptor_ConversionLosses_Property : ZPropertyDescriptor {
		/// <summary>
		/// Passes 0 after the type, the same value SetValue falls back to for null.
		/// </summary>
		public SoundFontUploadObjectDescriptor_ConversionLosses_Property(IZTypeMap typeMap) : base(typeMap, "ConversionLosses", "conversionLosses",
			typeof(int),
			0,
			new HashSet<string>(),
			null,
			false
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).ConversionLosses;
		}
		/// <summary>
		/// Null becomes 0. A boxed int unboxes directly, but a boxed long such as 3L throws
		/// InvalidCastException, because unboxing needs the exact type.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).ConversionLosses = (int)(val ?? 0);
		}
	}
	public class SoundFontUploadObjectDescriptor_AcceptanceRequired_Property : ZPropertyDescriptor {
		/// <summary>
		/// Passes false after the type, matching the fallback in SetValue.
		/// </summary>
		public SoundFontUploadObjectDescriptor_AcceptanceRequired_Property(IZTypeMap typeMap) : base(typeMap, "AcceptanceRequired", "acceptanceRequired",
			typeof(bool),
			false,
			new HashSet<string>(),
			null,
			false
			) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).AcceptanceRequired;
		}
		/// <summary>
		/// Null becomes false. A string such as "true" is not parsed, so the unbox throws
		/// InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).AcceptanceRequired = (bool)(val ?? false);
		}
	}
	public class SoundFontUploadObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid",
			typeof(string),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			// Uuid, like the other inherited members below it, is hidden from input and output and
			// has only a getter override here.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Uuid;
		}
	}
	public class SoundFontUploadObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties",
			typeof(Dictionary<string, object>),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			// EventProperties is typed as Dictionary<string, object> and is only read through this
			// class.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).EventProperties;
		}
	}
	public class SoundFontUploadObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags",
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
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).EventTags;
		}
	}
	public class SoundFontUploadObjectDescriptor_Log_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log",
			typeof(IZLogger),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			// The IZLogger member is excluded from input and output and has no SetValue override.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Log;
		}
	}
	public class SoundFontUploadObjectDescriptor_Context_Property : ZPropertyDescriptor {
		public SoundFontUploadObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context",
			typeof(IZ.Core.Contexts.IZContext),
			null,
			new HashSet<string>(),
			null,
			false
			) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			// Context is the only member in this file flagged both ignored and settable, and the
			// only one of those with a SetValue override.
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Context;
		}
		/// <summary>
		/// val is converted by RequireReference as IZ.Core.Contexts.IZContext, with "Context" as
		/// the name.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Context = val.RequireReference<IZ.Core.Contexts.IZContext>("Context");
		}
	}
}
