/// file types/object.liquid
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System.ComponentModel.DataAnnotations;
namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Exposes fields of media-limit, media read-grant and web-page product objects to the IZ type
	/// map through one descriptor class per member. Each property descriptor passes its base
	/// constructor the member name, its camelCase wire name, its CLR type and a default. It
	/// overrides GetValue, and SetValue where it writes, with a pattern-match type check on the
	/// target followed by direct property access. The object descriptors build their member sets in
	/// their constructors by calling LoadProperty (and LoadMethod for products), handing the same
	/// type map to every descriptor; the state and target descriptors load none. Bookkeeping
	/// members are flagged input- and output-ignored and inherited and expose only GetValue, except
	/// Context, which also writes. These members are Uuid, event properties, event tags, log and
	/// context, plus KeyId and ItemId on products.
	/// </summary>
	public class WebPageMediaLimitsObjectDescriptor_PendingSamples_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The default passed to the base is a boxed Int32 0, matching the declared type;
		/// IsSettable marks the member as writable, and SetValue below is its write path.
		/// </summary>
		public WebPageMediaLimitsObjectDescriptor_PendingSamples_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PendingSamples", "pendingSamples", typeof(System.Int32), 0, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		/// <summary>
		/// The pattern match both tests the type and binds the cast object. A mismatched target
		/// throws NullReferenceException with the actual type in the message. A null target also
		/// ends in NullReferenceException, raised by o.GetType() while the message is being built.
		/// </summary>
		public override System.Object GetValue(System.Object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			return oo.PendingSamples;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			// The null-coalescing step turns a missing value into boxed 0, so clearing the input
			// stores 0. The cast then unboxes, which needs a boxed Int32 exactly: a boxed long 5
			// throws InvalidCastException even though 5 fits in an int.
			oo.PendingSamples = (int)(val ?? 0);
		}
	}

	public class WebPageMediaLimitsObjectDescriptor_PendingSampleBytes_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The default is 0L, a boxed Int64, so it matches the declared type; a boxed int 0 would
		/// carry the wrong runtime type for this member.
		/// </summary>
		public WebPageMediaLimitsObjectDescriptor_PendingSampleBytes_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PendingSampleBytes", "pendingSampleBytes", typeof(System.Int64), 0L, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			return oo.PendingSampleBytes;
		}

		/// <summary>
		/// Writes follow the same type check as GetValue, so a wrong target fails before val is
		/// looked at.
		/// </summary>
		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			// A null val becomes 0L. Any other value must be a boxed long: a boxed int 1024 throws
			// InvalidCastException at the unboxing cast instead of widening.
			oo.PendingSampleBytes = (long)(val ?? 0L);
		}
	}

	public class WebPageMediaLimitsObjectDescriptor_AllowedContentTypes_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// Being a reference type, the list has a null default rather than an empty list.
		/// </summary>
		public WebPageMediaLimitsObjectDescriptor_AllowedContentTypes_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AllowedContentTypes", "allowedContentTypes", typeof(List<string>), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			return oo.AllowedContentTypes;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			// The value goes through RequireReference with the member name as a literal label,
			// unlike the image fields on products, which take a plain `as` cast.
			oo.AllowedContentTypes = ZTypeDescriptor.RequireReference<List<string>>(val, @"AllowedContentTypes");
		}
	}

	public class WebPageMediaLimitsObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// Uuid is read-only here: IsSettable stays unset and there is no SetValue override, while
		/// the input-ignored, output-ignored and inherited flags match the other bookkeeping
		/// members.
		/// </summary>
		public WebPageMediaLimitsObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			return oo.Uuid;
		}
	}

	public class WebPageMediaLimitsObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The event property bag is typed as a string-to-object dictionary, so its values can be
		/// of any runtime type; like Uuid it gets only a getter.
		/// </summary>
		public WebPageMediaLimitsObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			return oo.EventProperties;
		}
	}

	public class WebPageMediaLimitsObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// Event tags share the dictionary type and flags of EventProperties but read a separate
		/// member of the object.
		/// </summary>
		public WebPageMediaLimitsObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			return oo.EventTags;
		}
	}

	public class WebPageMediaLimitsObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The logger is declared as IZLogger and, like the other bookkeeping members, is readable
		/// but never written through this descriptor.
		/// </summary>
		public WebPageMediaLimitsObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			return oo.Log;
		}
	}

	public class WebPageMediaLimitsObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// Context sets IsSettable along with the ignore and inherited flags, so it is the one
		/// hidden member of media limits that can be assigned through the descriptor.
		/// </summary>
		public WebPageMediaLimitsObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			return oo.Context;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaLimits oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaLimits");

			// The context is assigned only after RequireReference<IZContext> has handled val, with
			// "Context" as the label.
			oo.Context = ZTypeDescriptor.RequireReference<IZContext>(val, @"Context");
		}
	}

	public class WebPageMediaReadGrantObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
		/// <summary>
		/// Registers the read-grant type under its type name and a separate input-type name, then
		/// loads eight property descriptors in a fixed order: three data members followed by five
		/// bookkeeping members. All of them share the constructor's type map.
		/// </summary>
		public WebPageMediaReadGrantObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "WebPageMediaReadGrant", "WebPageMediaReadGrantInput", typeof(Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant), false, false, (byte)0) {
			LoadProperty(new WebPageMediaReadGrantObjectDescriptor_Asset_Property(typeMap));
			LoadProperty(new WebPageMediaReadGrantObjectDescriptor_Url_Property(typeMap));
			LoadProperty(new WebPageMediaReadGrantObjectDescriptor_ExpiresAt_Property(typeMap));
			LoadProperty(new WebPageMediaReadGrantObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new WebPageMediaReadGrantObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new WebPageMediaReadGrantObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new WebPageMediaReadGrantObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new WebPageMediaReadGrantObjectDescriptor_Context_Property(typeMap));
		}
	}

	public class WebPageMediaReadGrantObjectDescriptor_Asset_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// Unlike the empty sets used elsewhere, the set passed to the base here holds one entry,
		/// default(string), which is null; the product descriptor's Product member does the same.
		/// </summary>
		public WebPageMediaReadGrantObjectDescriptor_Asset_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Asset", "asset", typeof(Veldetro.Core.WebPages.WebPageMediaAsset), null, new HashSet<string>(){default(string)}, null, false) {
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			return oo.Asset;
		}

		/// <summary>
		/// The asset is stored only after the target check passes and RequireReference has handled
		/// val as a WebPageMediaAsset.
		/// </summary>
		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			oo.Asset = ZTypeDescriptor.RequireReference<Veldetro.Core.WebPages.WebPageMediaAsset>(val, @"Asset");
		}
	}

	public class WebPageMediaReadGrantObjectDescriptor_Url_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The URL is a plain string member with a null default and a setter that goes through
		/// RequireReference.
		/// </summary>
		public WebPageMediaReadGrantObjectDescriptor_Url_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Url", "url", typeof(string), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			return oo.Url;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			oo.Url = ZTypeDescriptor.RequireReference<string>(val, @"Url");
		}
	}

	public class WebPageMediaReadGrantObjectDescriptor_ExpiresAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// ExpiresAt is declared as System.DateTime, a value type, so GetValue below returns it
		/// boxed.
		/// </summary>
		public WebPageMediaReadGrantObjectDescriptor_ExpiresAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ExpiresAt", "expiresAt", typeof(System.DateTime), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			return oo.ExpiresAt;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			// A null val stores default(DateTime), which equals DateTime.MinValue, so a cleared
			// expiry reads back as MinValue and not as null. Any other value must be a boxed
			// DateTime: a string of date text throws InvalidCastException.
			oo.ExpiresAt = (System.DateTime)(val ?? default(System.DateTime));
		}
	}

	public class WebPageMediaReadGrantObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The grant's Uuid uses the same read-only, hidden, inherited setup as the media-limits
		/// Uuid.
		/// </summary>
		public WebPageMediaReadGrantObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			return oo.Uuid;
		}
	}

	public class WebPageMediaReadGrantObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The read grant carries its own event property bag accessor, with the same flags and
		/// dictionary type as on media limits.
		/// </summary>
		public WebPageMediaReadGrantObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			return oo.EventProperties;
		}
	}

	public class WebPageMediaReadGrantObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The event tags dictionary is readable only; no SetValue override exists, and IsSettable
		/// stays unset.
		/// </summary>
		public WebPageMediaReadGrantObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			return oo.EventTags;
		}
	}

	public class WebPageMediaReadGrantObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The logger member for read grants is exposed for reading only.
		/// </summary>
		public WebPageMediaReadGrantObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			return oo.Log;
		}
	}

	public class WebPageMediaReadGrantObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// As on media limits, Context is the hidden member that is also settable, pairing
		/// IsSettable with the SetValue override below.
		/// </summary>
		public WebPageMediaReadGrantObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			return oo.Context;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Editing.WebPageMediaReadGrant oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageMediaReadGrant");

			// RequireReference handles val under the label "Context" before the assignment.
			oo.Context = ZTypeDescriptor.RequireReference<IZContext>(val, @"Context");
		}
	}

	public class WebPageMediaStateObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
	{
		/// <summary>
		/// Uses the same string for both names and passes true as the fifth argument, where the
		/// read-grant and product descriptors pass false. No members are loaded in this
		/// constructor.
		/// </summary>
		public WebPageMediaStateObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,
			"WebPageMediaState",
			"WebPageMediaState",
			typeof(Veldetro.Core.WebPages.Editing.WebPageMediaState),
			false,
			true,
			(byte)0)
		{
		}
	}

	public class WebPageMediaTargetObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
	{
		/// <summary>
		/// Mirrors the state descriptor: identical name strings, true as the fifth argument, and no
		/// LoadProperty or LoadMethod calls here.
		/// </summary>
		public WebPageMediaTargetObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,
			"WebPageMediaTarget",
			"WebPageMediaTarget",
			typeof(Veldetro.Core.WebPages.Editing.WebPageMediaTarget),
			false,
			true,
			(byte)0)
		{
		}
	}

	public class WebPageProductObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
		/// <summary>
		/// Registers the product type with fourteen property descriptors and then one method
		/// descriptor, GetProduct, loaded last through LoadMethod. Each descriptor receives the
		/// shared type map.
		/// </summary>
		public WebPageProductObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "WebPageProduct", "WebPageProductInput", typeof(Veldetro.Core.WebPages.Products.WebPageProduct), false, false, (byte)0) {
			LoadProperty(new WebPageProductObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_ProductId_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_Product_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_Sources_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_ImageFileId_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_ImageFileVersionId_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_ImageAlt_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_KeyId_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_ItemId_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new WebPageProductObjectDescriptor_Context_Property(typeMap));
			LoadMethod(new WebPageProductObjectDescriptor_GetProduct_Method(typeMap));
		}
	}

	public class WebPageProductObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// Id is both settable and inherited, unlike Uuid and the other inherited members, which
		/// are read-only and hidden.
		/// </summary>
		public WebPageProductObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>(), null, false) {
			IsSettable = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.Id;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			// Id writes go through RequireReference<string> with the label "Id".
			oo.Id = ZTypeDescriptor.RequireReference<string>(val, @"Id");
		}
	}

	public class WebPageProductObjectDescriptor_ProductId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// ProductId is a plain settable string with no inherited or ignore flags.
		/// </summary>
		public WebPageProductObjectDescriptor_ProductId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ProductId", "productId", typeof(string), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.ProductId;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			oo.ProductId = ZTypeDescriptor.RequireReference<string>(val, @"ProductId");
		}
	}

	public class WebPageProductObjectDescriptor_Product_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// Like the read grant's Asset, this member passes the base a set holding a single null
		/// entry.
		/// </summary>
		public WebPageProductObjectDescriptor_Product_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Product", "product", typeof(Veldetro.Core.WebPages.Products.AmazonProduct), null, new HashSet<string>(){default(string)}, null, false) {
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.Product;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			// The product object is assigned only after the target type check and RequireReference
			// have both run.
			oo.Product = ZTypeDescriptor.RequireReference<Veldetro.Core.WebPages.Products.AmazonProduct>(val, @"Product");
		}
	}

	public class WebPageProductObjectDescriptor_Sources_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// Sources is ignored for input and output yet still settable and not inherited, so the
		/// descriptor can write it even though the members that read or write input and output are
		/// flagged to skip it.
		/// </summary>
		public WebPageProductObjectDescriptor_Sources_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Sources", "sources", typeof(List<string>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.Sources;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			// The sources list is written through RequireReference<List<string>> under the label
			// "Sources".
			oo.Sources = ZTypeDescriptor.RequireReference<List<string>>(val, @"Sources");
		}
	}

	public class WebPageProductObjectDescriptor_ImageFileId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The last base argument is true here, as on ImageFileVersionId, ImageAlt and KeyId, and
		/// false on every other property in this document.
		/// </summary>
		public WebPageProductObjectDescriptor_ImageFileId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ImageFileId", "imageFileId", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.ImageFileId;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			// The `as` cast never throws: both null and a value of another type, such as a boxed
			// int 7, store null. It does not go through RequireReference.
			oo.ImageFileId = val as string;
		}
	}

	public class WebPageProductObjectDescriptor_ImageFileVersionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The version id follows ImageFileId exactly: a settable string with true as the last base
		/// argument.
		/// </summary>
		public WebPageProductObjectDescriptor_ImageFileVersionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ImageFileVersionId", "imageFileVersionId", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.ImageFileVersionId;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			// A non-string or null val leaves the version id null rather than failing.
			oo.ImageFileVersionId = val as string;
		}
	}

	public class WebPageProductObjectDescriptor_ImageAlt_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The alternate image text uses the same setup as the two image id members.
		/// </summary>
		public WebPageProductObjectDescriptor_ImageAlt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ImageAlt", "imageAlt", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.ImageAlt;
		}

		public override void SetValue(System.Object o, System.Object val) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			// Null or non-string input clears the alt text to null instead of throwing.
			oo.ImageAlt = val as string;
		}
	}

	public class WebPageProductObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// KeyId combines true as the last base argument with the hidden, inherited, read-only
		/// setup, and it has no setter.
		/// </summary>
		public WebPageProductObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>(), null, true) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.KeyId;
		}
	}

	public class WebPageProductObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// ItemId is hidden, inherited and read-only like KeyId but passes false as the last base
		/// argument.
		/// </summary>
		public WebPageProductObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.ItemId;
		}
	}

	public class WebPageProductObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The product Uuid is readable only, matching the Uuid descriptors for media limits and
		/// read grants.
		/// </summary>
		public WebPageProductObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.Uuid;
		}
	}

	public class WebPageProductObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The product's event property bag gets the same dictionary type and read-only hidden
		/// flags as the media types.
		/// </summary>
		public WebPageProductObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.EventProperties;
		}
	}

	public class WebPageProductObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The product's event tags are exposed only through GetValue, with the same flags as the
		/// other event tag descriptors.
		/// </summary>
		public WebPageProductObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override System.Object GetValue(object o) {
			if (!(o is Veldetro.Core.WebPages.Products.WebPageProduct oo)) throw new System.NullReferenceException($"{ o.GetType() } is not a WebPageProduct");

			return oo.EventTags;
		}
	}
}
