/*
 * Maps members of DataFile to property and method descriptors that read, write or call them by
 * direct member access. Each descriptor downcasts the incoming object to DataFile, so any other
 * type throws a NullReferenceException that names the actual type. Reference setters use
 * RequireReference with the member name, or a plain `as` cast where the constructor's last flag is
 * true. Value-type setters unbox with a fallback default for null. The two method descriptors take
 * no parameters, ignore the context and arguments, and return what the matching DataFile method
 * returns.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Coins;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects {
	public class DataFileObjectDescriptor_ProductId_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_ProductId_Property(IZTypeMap typeMap)
			: base(typeMap, "ProductId", "productId", typeof(string), null, new HashSet<string>() {  },  null, true) {
			IsSettable = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).ProductId; }

		/// <summary>
		/// Null or a non-string value stores null rather than throwing. For example, passing a
		/// boxed Guid clears ProductId.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).ProductId = val as string; }

	}

	public class DataFileObjectDescriptor_Product_Property : ZPropertyDescriptor {

		/// <summary>
		/// The string set {null, "Lite", "Me"} and the true flag match the GetProduct method
		/// descriptor below. The property and the method are configured alike.
		/// </summary>
		public DataFileObjectDescriptor_Product_Property(IZTypeMap typeMap)
			: base(typeMap, "Product", "product", typeof(CoinProduct), null, new HashSet<string>() { null, "Lite", "Me" },  null, true) {
			IsSettable = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Product; }

		/// <summary>
		/// `as CoinProduct` stores null for null or any unrelated object instead of rejecting it.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Product = val as CoinProduct; }

	}

	public class DataFileObjectDescriptor_PublicPath_Property : ZPropertyDescriptor {

		/// <summary>
		/// PublicPath is neither settable nor inherited, and it is ignored for input and output.
		/// This descriptor only reads it.
		/// </summary>
		public DataFileObjectDescriptor_PublicPath_Property(IZTypeMap typeMap)
			: base(typeMap, "PublicPath", "publicPath", typeof(string), null, new HashSet<string>() {  },  null, true) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).PublicPath; }

	}

	public class DataFileObjectDescriptor_Url_Property : ZPropertyDescriptor {

		/// <summary>
		/// Same read-only, ignored, inherited setup as the DataFileVersion Url descriptor, but cast
		/// to DataFile.
		/// </summary>
		public DataFileObjectDescriptor_Url_Property(IZTypeMap typeMap)
			: base(typeMap, "Url", "url", typeof(string), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Url; }

	}

	public class DataFileObjectDescriptor_MimeType_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_MimeType_Property(IZTypeMap typeMap)
			: base(typeMap, "MimeType", "mimeType", typeof(string), null, new HashSet<string>() {  },  null, false) {
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).MimeType; }

		/// <summary>
		/// Unlike Title and Caption, MimeType goes through RequireReference, and its constructor's
		/// last flag is false.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).MimeType = val.RequireReference<string>("MimeType"); }

	}

	public class DataFileObjectDescriptor_Checksum_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_Checksum_Property(IZTypeMap typeMap)
			: base(typeMap, "Checksum", "checksum", typeof(string), null, new HashSet<string>() {  },  null, false) {
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Checksum; }

		/// <summary>
		/// Uses the same RequireReference path as MimeType, with the member name "Checksum" as the
		/// label.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Checksum = val.RequireReference<string>("Checksum"); }

	}

	public class DataFileObjectDescriptor_Size_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_Size_Property(IZTypeMap typeMap)
			: base(typeMap, "Size", "size", typeof(long), 0L, new HashSet<string>() {  },  null, false) {
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Size; }

		/// <summary>
		/// Null becomes 0L, but a boxed int such as 1024 throws InvalidCastException. Unboxing to
		/// long needs a boxed long.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Size = ((long)(val ?? 0L)); }

	}

	public class DataFileObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap)
			: base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), null, new HashSet<string>() {  },  null, false) {
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).CreatedAt; }

		/// <summary>
		/// Null becomes default(DateTime), which is DateTime.MinValue (0001-01-01 00:00:00). A
		/// value of any other boxed type throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).CreatedAt = ((DateTime)(val ?? default(DateTime))); }

	}

	public class DataFileObjectDescriptor_Title_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_Title_Property(IZTypeMap typeMap)
			: base(typeMap, "Title", "title", typeof(string), null, new HashSet<string>() {  },  null, true) {
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Title; }

		/// <summary>
		/// `as string` makes Title nullable from this setter. A non-string value clears it rather
		/// than failing.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Title = val as string; }

	}

	public class DataFileObjectDescriptor_Caption_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_Caption_Property(IZTypeMap typeMap)
			: base(typeMap, "Caption", "caption", typeof(string), null, new HashSet<string>() {  },  null, true) {
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Caption; }

		/// <summary>
		/// Same pattern as Title: the true last flag and a plain `as string` cast.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Caption = val as string; }

	}

	public class DataFileObjectDescriptor_Width_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_Width_Property(IZTypeMap typeMap)
			: base(typeMap, "Width", "width", typeof(int), 0, new HashSet<string>() {  },  null, false) {
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Width; }

		/// <summary>
		/// Null becomes 0. A boxed long such as 800L throws InvalidCastException, because unboxing
		/// to int needs a boxed int.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Width = ((int)(val ?? 0)); }

	}

	public class DataFileObjectDescriptor_Height_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_Height_Property(IZTypeMap typeMap)
			: base(typeMap, "Height", "height", typeof(int), 0, new HashSet<string>() {  },  null, false) {
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Height; }

		/// <summary>
		/// Unboxes exactly like Width, with the same exact-type rule for the boxed value.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Height = ((int)(val ?? 0)); }

	}

	public class DataFileObjectDescriptor_KeyId_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
			: base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>() {  },  null, true) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).KeyId; }

	}

	public class DataFileObjectDescriptor_ItemId_Property : ZPropertyDescriptor {

		/// <summary>
		/// ItemId and Uuid share the same read-only, ignored, inherited setup and differ only in
		/// the member read.
		/// </summary>
		public DataFileObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
			: base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).ItemId; }

	}

	public class DataFileObjectDescriptor_Uuid_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
			: base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Uuid; }

	}

	public class DataFileObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {

		/// <summary>
		/// Both event dictionaries are exposed as Dictionary&lt;string, object&gt; and can only be
		/// read through these descriptors.
		/// </summary>
		public DataFileObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
			: base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).EventProperties; }

	}

	public class DataFileObjectDescriptor_EventTags_Property : ZPropertyDescriptor {

		public DataFileObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
			: base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).EventTags; }

	}

	public class DataFileObjectDescriptor_Log_Property : ZPropertyDescriptor {

		/// <summary>
		/// The logger is typed as IZLogger and is read-only here, ignored for input and output, and
		/// inherited.
		/// </summary>
		public DataFileObjectDescriptor_Log_Property(IZTypeMap typeMap)
			: base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Log; }

	}

	public class DataFileObjectDescriptor_Context_Property : ZPropertyDescriptor {

		/// <summary>
		/// Context is the only descriptor in these files that is ignored for input and output yet
		/// settable, inherited and given a SetValue override.
		/// </summary>
		public DataFileObjectDescriptor_Context_Property(IZTypeMap typeMap)
			: base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Context; }

		/// <summary>
		/// RequireReference receives "Context" as the label for the IZContext value being stored.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).Context = val.RequireReference<IZContext>("Context"); }

	}

	public class DataFileObjectDescriptor_GetCurrentVersion_Method : ZMethodDescriptor {

		/// <summary>
		/// The base receives a query with an empty parameter list returning DataFileVersion, and
		/// "Full" in the string set like FileId.
		/// </summary>
		public DataFileObjectDescriptor_GetCurrentVersion_Method(IZTypeMap typeMap)
			: base(typeMap, "GetCurrentVersion", ApiExecutionType.Query, new List<ZParameterDescriptor>() {  }, typeof(DataFileVersion), new HashSet<string>() { "Full" },  null, false) {
		}

		/// <summary>
		/// The context and args are not used. The call depends only on o, and a non-DataFile o
		/// throws before GetCurrentVersion runs.
		/// </summary>
		public override object Invoke(IZContext context, object o, params object[] args) {
			return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).GetCurrentVersion();
		}
	}

	public class DataFileObjectDescriptor_GetProduct_Method : ZMethodDescriptor {

		/// <summary>
		/// The string set and the true last flag repeat those of the Product property descriptor.
		/// Only the return type CoinProduct and the Query execution type are method-specific.
		/// </summary>
		public DataFileObjectDescriptor_GetProduct_Method(IZTypeMap typeMap)
			: base(typeMap, "GetProduct", ApiExecutionType.Query, new List<ZParameterDescriptor>() {  }, typeof(CoinProduct), new HashSet<string>() { null, "Lite", "Me" },  null, true) {
		}

		public override object Invoke(IZContext context, object o, params object[] args) {
			// Like GetCurrentVersion, this ignores context and args and returns the DataFile
			// method's result as an object.
			return ((o as DataFile) ?? throw new NullReferenceException(string.Format("{0} is not a DataFile", o.GetType()))).GetProduct();
		}
	}

}
