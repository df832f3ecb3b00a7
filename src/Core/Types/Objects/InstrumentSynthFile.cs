/*
 * Exposes each property of InstrumentSynthFile to the IZ type system through one
 * ZPropertyDescriptor subclass per member. Each constructor passes the base the C# member name, a
 * camelCase selection name, the CLR type, a default value, selection sets and nullability, then
 * sets the IsSettable, IsInputIgnored and IsOutputIgnored flags. GetValue and SetValue cast the
 * incoming object to InstrumentSynthFile and read or write the matching member directly. SetValue
 * converts in one of two ways. Reference and nullable types go through `as`, so a value of the
 * wrong type becomes null. Non-nullable value types are unboxed with a fallback used when the
 * value is null. PackageName and IsDrumKit override only GetValue and leave IsSettable unset; the
 * descriptors hold no state of their own beyond what the base constructor stores.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Instruments;
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Describes the owning user's id as a nullable string, flagged IsOutputIgnored but still
	/// settable.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_UserId_Property : ZPropertyDescriptor {
		/// <summary>
		/// The base gets "UserId" as the member name and "userId" as the selection name, with no
		/// default, an empty selection-set list and no authorize value.
		/// </summary>
		public InstrumentSynthFileObjectDescriptor_UserId_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "UserId", selectionName: "userId", type: typeof(System.String), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsOutputIgnored = true;
			IsSettable = true;
		}

		/// <summary>
		/// Every GetValue in this file follows this check: an object that is not an
		/// InstrumentSynthFile throws NullReferenceException with its runtime type in the message.
		/// A null `o` also ends in NullReferenceException, but from `o.GetType()` while the message
		/// is being built.
		/// </summary>
		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.UserId;
		}

		/// <summary>
		/// The same type check guards every SetValue, so a write to the wrong object type fails
		/// before any member is touched.
		/// </summary>
		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// `as` never throws here: a non-string value such as a boxed int 42 is stored as null
			// instead of being converted.
			target.UserId = val as System.String;
		}
	}
	
	/// <summary>
	/// Describes the TuneUser reference itself; unlike its UserId counterpart it leaves
	/// IsOutputIgnored unset.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_User_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_User_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "User", selectionName: "user", type: typeof(global::Veldetro.Core.Users.TuneUser), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.User;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// A value that is not a TuneUser clears User to null rather than raising an error.
			target.User = val as global::Veldetro.Core.Users.TuneUser;
		}
	}
	
	/// <summary>
	/// Visibility is a non-nullable enum, so isNullable is false and SetValue must always produce a
	/// concrete value.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_Visibility_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_Visibility_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "Visibility", selectionName: "visibility", type: typeof(global::Veldetro.Core.Synths.SynthVisibility), defaultValue: null, selectionSets: new(), authorize: null, isNullable: false) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.Visibility;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// A null value falls back to SynthVisibility.Private; otherwise the cast unboxes, so a
			// boxed value of an unrelated type such as a string throws InvalidCastException.
			target.Visibility = (global::Veldetro.Core.Synths.SynthVisibility)(val ?? SynthVisibility.Private);
		}
	}
	
	/// <summary>
	/// CreatedAt is a non-nullable DateTime, and SetValue substitutes a value when given null.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "CreatedAt", selectionName: "createdAt", type: typeof(System.DateTime), defaultValue: null, selectionSets: new(), authorize: null, isNullable: false) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.CreatedAt;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// Null becomes `new DateTime()`, which equals DateTime.MinValue; a boxed
			// DateTimeOffset is not a DateTime and throws InvalidCastException when unboxed.
			target.CreatedAt = (System.DateTime)(val ?? new DateTime());
		}
	}
	
	/// <summary>
	/// UpdatedAt is typed DateTime? and marked nullable, unlike CreatedAt.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_UpdatedAt_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "UpdatedAt", selectionName: "updatedAt", type: typeof(System.DateTime?), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.UpdatedAt;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// Null clears the timestamp, and a value of another type also yields null instead of
			// throwing, the opposite of CreatedAt's unboxing cast.
			target.UpdatedAt = val as System.DateTime?;
		}
	}
	
	/// <summary>
	/// DeletedAt follows the same nullable-DateTime pattern as UpdatedAt.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_DeletedAt_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_DeletedAt_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "DeletedAt", selectionName: "deletedAt", type: typeof(System.DateTime?), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.DeletedAt;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// Passing null stores null; only a boxed DateTime is kept.
			target.DeletedAt = val as System.DateTime?;
		}
	}
	
	/// <summary>
	/// Sha256 is a nullable string flagged IsOutputIgnored, the same flags as UserId.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_Sha256_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_Sha256_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "Sha256", selectionName: "sha256", type: typeof(System.String), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsOutputIgnored = true;
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.Sha256;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			target.Sha256 = val as System.String;
		}
	}
	
	/// <summary>
	/// ByteLength is typed Int64? and is nullable.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_ByteLength_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_ByteLength_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "ByteLength", selectionName: "byteLength", type: typeof(System.Int64?), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.ByteLength;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// `as Int64?` matches only a boxed long; a boxed int 1024 becomes null, because `as`
			// performs no numeric widening.
			target.ByteLength = val as System.Int64?;
		}
	}
	
	/// <summary>
	/// ReferencedSampleBytes shares ByteLength's Int64? type but is also flagged IsOutputIgnored.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_ReferencedSampleBytes_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_ReferencedSampleBytes_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "ReferencedSampleBytes", selectionName: "referencedSampleBytes", type: typeof(System.Int64?), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsOutputIgnored = true;
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.ReferencedSampleBytes;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			target.ReferencedSampleBytes = val as System.Int64?;
		}
	}
	
	/// <summary>
	/// WebByteLength is an Int32?, narrower than ByteLength's Int64?.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_WebByteLength_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_WebByteLength_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "WebByteLength", selectionName: "webByteLength", type: typeof(System.Int32?), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.WebByteLength;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// A boxed long such as 1024L does not match `Int32?`, so it is stored as null rather
			// than narrowed.
			target.WebByteLength = val as System.Int32?;
		}
	}
	
	/// <summary>
	/// SoundFontId is a plain nullable string with no ignore flags.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_SoundFontId_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_SoundFontId_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "SoundFontId", selectionName: "soundFontId", type: typeof(System.String), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.SoundFontId;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// Values that are not strings become null.
			target.SoundFontId = val as System.String;
		}
	}
	
	/// <summary>
	/// CanonicalAssetId is the string id that pairs with the CanonicalAsset object below; only the
	/// object is output-ignored.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_CanonicalAssetId_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_CanonicalAssetId_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "CanonicalAssetId", selectionName: "canonicalAssetId", type: typeof(System.String), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.CanonicalAssetId;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// Setting the id does not touch CanonicalAsset; the two members are written
			// independently.
			target.CanonicalAssetId = val as System.String;
		}
	}
	
	/// <summary>
	/// Describes the SynthAsset object for the canonical asset, flagged IsOutputIgnored while its
	/// id above is not.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_CanonicalAsset_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_CanonicalAsset_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "CanonicalAsset", selectionName: "canonicalAsset", type: typeof(global::Veldetro.Core.Synths.SynthAsset), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsOutputIgnored = true;
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.CanonicalAsset;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// A value that is not a SynthAsset clears the reference.
			target.CanonicalAsset = val as global::Veldetro.Core.Synths.SynthAsset;
		}
	}
	
	/// <summary>
	/// EngineKind is a nullable SynthEngineKind, so null means no engine kind is recorded.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_EngineKind_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_EngineKind_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "EngineKind", selectionName: "engineKind", type: typeof(global::Veldetro.Core.Synths.SynthEngineKind?), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.EngineKind;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// `as` with the nullable enum type yields null for null input and for values that do
			// not match.
			target.EngineKind = val as global::Veldetro.Core.Synths.SynthEngineKind?;
		}
	}
	
	/// <summary>
	/// FormatVersion is an optional Int32; only a boxed int is kept by SetValue.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_FormatVersion_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_FormatVersion_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "FormatVersion", selectionName: "formatVersion", type: typeof(System.Int32?), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.FormatVersion;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			target.FormatVersion = val as System.Int32?;
		}
	}
	
	/// <summary>
	/// PatchId is the string id that pairs with the Patch object below, which alone is flagged
	/// IsOutputIgnored.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_PatchId_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_PatchId_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "PatchId", selectionName: "patchId", type: typeof(System.String), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.PatchId;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			target.PatchId = val as System.String;
		}
	}
	
	/// <summary>
	/// Patch holds the SynthPatch object and follows the same id/object split as CanonicalAsset.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_Patch_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_Patch_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "Patch", selectionName: "patch", type: typeof(global::Veldetro.Core.Synths.SynthPatch), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsOutputIgnored = true;
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.Patch;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			target.Patch = val as global::Veldetro.Core.Synths.SynthPatch;
		}
	}
	
	/// <summary>
	/// PatchValues is the only descriptor here with a non-empty selection-set list, { "Me" }. It is
	/// flagged IsInputIgnored while still setting IsSettable.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_PatchValues_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_PatchValues_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "PatchValues", selectionName: "patchValues", type: typeof(global::Veldetro.Core.Synths.SynthPatchValues), defaultValue: null, selectionSets: new() { "Me" }, authorize: null, isNullable: true) {
			IsInputIgnored = true;
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.PatchValues;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// A value that is not SynthPatchValues clears the member to null.
			target.PatchValues = val as global::Veldetro.Core.Synths.SynthPatchValues;
		}
	}
	
	/// <summary>
	/// License is a non-nullable enum.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_License_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_License_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "License", selectionName: "license", type: typeof(global::Veldetro.Core.Songs.License), defaultValue: null, selectionSets: new(), authorize: null, isNullable: false) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.License;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// Null becomes License.Unknown; any boxed value that cannot unbox to License throws
			// InvalidCastException.
			target.License = (global::Veldetro.Core.Songs.License)(val ?? License.Unknown);
		}
	}
	
	/// <summary>
	/// AttributionLine is a nullable string with no ignore flags.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_AttributionLine_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_AttributionLine_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "AttributionLine", selectionName: "attributionLine", type: typeof(System.String), defaultValue: null, selectionSets: new(), authorize: null, isNullable: true) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.AttributionLine;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			target.AttributionLine = val as System.String;
		}
	}
	
	/// <summary>
	/// PackageName sets both IsInputIgnored and IsOutputIgnored and leaves IsSettable unset. No
	/// SetValue override is defined, so this descriptor only reads the member.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_PackageName_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_PackageName_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "PackageName", selectionName: "packageName", type: typeof(System.String), defaultValue: null, selectionSets: new(), authorize: null, isNullable: false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.PackageName;
		}
	}
	
	/// <summary>
	/// InstrumentCategory is a non-nullable enum with a fallback for null input.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_InstrumentCategory_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_InstrumentCategory_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "InstrumentCategory", selectionName: "instrumentCategory", type: typeof(global::Veldetro.Core.Songs.InstrumentCategory), defaultValue: null, selectionSets: new(), authorize: null, isNullable: false) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.InstrumentCategory;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// Null becomes InstrumentCategory.Piano rather than raising an error.
			target.InstrumentCategory = (global::Veldetro.Core.Songs.InstrumentCategory)(val ?? InstrumentCategory.Piano);
		}
	}
	
	/// <summary>
	/// Name is a string declared non-nullable, so SetValue goes through RequireReference instead of
	/// `as`.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_Name_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_Name_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "Name", selectionName: "name", type: typeof(System.String), defaultValue: null, selectionSets: new(), authorize: null, isNullable: false) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.Name;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// `nameof(Name)` evaluates to "Name", the same text as the constructor's name
			// argument, and it is passed with the value to RequireReference.
			target.Name = ZTypeDescriptor.RequireReference<System.String>(val, nameof(Name));
		}
	}
	
	/// <summary>
	/// FileName is a non-nullable string handled the same way as Name.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_FileName_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_FileName_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "FileName", selectionName: "fileName", type: typeof(System.String), defaultValue: null, selectionSets: new(), authorize: null, isNullable: false) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.FileName;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// The string literal "FileName" must stay equal to the constructor's name argument if
			// the member is renamed, because nothing ties the two together.
			target.FileName = ZTypeDescriptor.RequireReference<System.String>(val, "FileName");
		}
	}
	
	/// <summary>
	/// Extension is a non-nullable string handled like Name and FileName.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_Extension_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_Extension_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "Extension", selectionName: "extension", type: typeof(System.String), defaultValue: null, selectionSets: new(), authorize: null, isNullable: false) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.Extension;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// As with FileName, the literal "Extension" matches the name passed to the base.
			target.Extension = ZTypeDescriptor.RequireReference<System.String>(val, "Extension");
		}
	}
	
	/// <summary>
	/// MidiPreset is a non-nullable GeneralMidiPreset enum.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_MidiPreset_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_MidiPreset_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "MidiPreset", selectionName: "midiPreset", type: typeof(global::Veldetro.Core.Users.Instruments.GeneralMidiPreset), defaultValue: null, selectionSets: new(), authorize: null, isNullable: false) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.MidiPreset;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// Null falls back to GeneralMidiPreset.AcousticGrandPiano; otherwise the value is
			// unboxed to the enum.
			target.MidiPreset = (global::Veldetro.Core.Users.Instruments.GeneralMidiPreset)(val ?? GeneralMidiPreset.AcousticGrandPiano);
		}
	}
	
	/// <summary>
	/// Bank is a UInt16 whose constructor default, `(UInt16)0`, matches the fallback SetValue uses.
	/// Only Bank, Preset and IsDrumKit pass a non-null defaultValue.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_Bank_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_Bank_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "Bank", selectionName: "bank", type: typeof(System.UInt16), defaultValue: (System.UInt16)0, selectionSets: new(), authorize: null, isNullable: false) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.Bank;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// Unboxing needs an exact ushort: a boxed int 3 throws InvalidCastException, while
			// `(ushort)3` succeeds. Null becomes 0, and the stored range is 0 to 65535.
			target.Bank = (System.UInt16)(val ?? (System.UInt16)0);
		}
	}
	
	/// <summary>
	/// IsDrumKit is a bool with default false and the same read-only setup as PackageName: both
	/// ignore flags, no IsSettable and no SetValue.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_IsDrumKit_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_IsDrumKit_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "IsDrumKit", selectionName: "isDrumKit", type: typeof(System.Boolean), defaultValue: false, selectionSets: new(), authorize: null, isNullable: false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.IsDrumKit;
		}
	}
	
	/// <summary>
	/// Preset mirrors Bank: a UInt16 with default 0 that is settable.
	/// </summary>
	public class InstrumentSynthFileObjectDescriptor_Preset_Property : ZPropertyDescriptor {
		public InstrumentSynthFileObjectDescriptor_Preset_Property(IZTypeMap typeMap) :
			base(typeMap: typeMap, name: "Preset", selectionName: "preset", type: typeof(System.UInt16), defaultValue: (System.UInt16)0, selectionSets: new(), authorize: null, isNullable: false) {
			IsSettable = true;
		}

		public override object GetValue(object o) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			return target.Preset;
		}

		public override void SetValue(object o, object val) {
			if (o is not InstrumentSynthFile target)
				throw new NullReferenceException($"{o.GetType()} is not a InstrumentSynthFile");
			// As with Bank, null becomes 0 and only a boxed ushort unboxes; any other numeric type
			// throws InvalidCastException.
			target.Preset = (System.UInt16)(val ?? (System.UInt16)0);
		}
	}
}
