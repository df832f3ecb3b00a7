/*
 * Maps each member of DataFileVersion to a property descriptor that reads and writes it by direct
 * member access. The outer descriptor's constructor creates one descriptor per member and
 * registers it with LoadProperty, passing each the same type map. Every GetValue and SetValue
 * first downcasts the incoming object, so a descriptor handed any object that is not a
 * DataFileVersion throws before touching a member. Flags set in each constructor (IsSettable,
 * IsInherited, IsInputIgnored, IsOutputIgnored) set per-member handling. A descriptor without
 * IsSettable also has no SetValue override.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Coins;
using Veldetro.Core.Files;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Describes the DataFileVersion type as a whole. It holds no state of its own beyond what the
	/// base keeps, and everything it knows about members comes from the LoadProperty calls in its
	/// constructor.
	/// </summary>
	public class DataFileVersionObjectDescriptor : ZObjectDescriptor {

		public DataFileVersionObjectDescriptor(IZTypeMap typeMap)
			: base(typeMap, "DataFileVersion", "DataFileVersionInput", typeof(DataFileVersion), false, false, 0) {
			// Each call builds a fresh descriptor on the caller's typeMap. This constructor
			// discovers no members on its own, so a new DataFileVersion member needs both a
			// descriptor class and a call in this list.
			LoadProperty(new DataFileVersionObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_FileId_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_File_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_CurrentVersionFileId_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_CurrentVersionFile_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Version_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Data_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_HostedPath_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_ScoreVersions_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Url_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_MimeType_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Checksum_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Size_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_CreatedAt_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Title_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Caption_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Width_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Height_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_KeyId_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_ItemId_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new DataFileVersionObjectDescriptor_Context_Property(typeMap));
		}

	}

	/// <summary>
	/// Id is both settable and inherited, and its string set is empty. FileId differs by carrying
	/// "Full" in that set.
	/// </summary>
	public class DataFileVersionObjectDescriptor_Id_Property : ZPropertyDescriptor {

		public DataFileVersionObjectDescriptor_Id_Property(IZTypeMap typeMap)
			: base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>() {  },  null, false) {
			IsSettable = true;
			IsInherited = true;
		}

		/// <summary>
		/// A null o also ends in a NullReferenceException: `o as DataFileVersion` yields null, and
		/// the throw expression then calls o.GetType() on null, which throws before the formatted
		/// message is built.
		/// </summary>
		public override object GetValue(object o) { return ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).Id; }

		/// <summary>
		/// The value goes through RequireReference with the member name "Id" rather than a plain
		/// `as` cast, unlike the descriptors whose last constructor flag is true.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).Id = val.RequireReference<string>("Id"); }

	}

	public class DataFileVersionObjectDescriptor_FileId_Property : ZPropertyDescriptor {

		/// <summary>
		/// Only this descriptor, CurrentVersionFileId and the GetCurrentVersion method on DataFile
		/// carry "Full" in their string set in these files.
		/// </summary>
		public DataFileVersionObjectDescriptor_FileId_Property(IZTypeMap typeMap)
			: base(typeMap, "FileId", "fileId", typeof(string), null, new HashSet<string>() { "Full" },  null, false) {
			IsSettable = true;
		}

		public override object GetValue(object o) { return ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).FileId; }

		public override void SetValue(object o, object val) { ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).FileId = val.RequireReference<string>("FileId"); }

	}

	public class DataFileVersionObjectDescriptor_File_Property : ZPropertyDescriptor {

		/// <summary>
		/// The DataFile object reference is ignored for input and output but still settable in
		/// code. FileId is the form of this link that is not ignored.
		/// </summary>
		public DataFileVersionObjectDescriptor_File_Property(IZTypeMap typeMap)
			: base(typeMap, "File", "file", typeof(DataFile), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
		}

		public override object GetValue(object o) { return ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).File; }

		public override void SetValue(object o, object val) { ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).File = val.RequireReference<DataFile>("File"); }

	}

	public class DataFileVersionObjectDescriptor_CurrentVersionFileId_Property : ZPropertyDescriptor {

		public DataFileVersionObjectDescriptor_CurrentVersionFileId_Property(IZTypeMap typeMap)
			: base(typeMap, "CurrentVersionFileId", "currentVersionFileId", typeof(string), null, new HashSet<string>() { "Full" },  null, true) {
			IsSettable = true;
		}

		/// <summary>
		/// The constructor above ends with true, and the setter below matches the other descriptors
		/// with that flag by using a plain `as string` cast.
		/// </summary>
		public override object GetValue(object o) { return ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).CurrentVersionFileId; }

		/// <summary>
		/// `val as string` turns null or any non-string value into null instead of rejecting it.
		/// For example, a boxed int 5 clears CurrentVersionFileId.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).CurrentVersionFileId = val as string; }

	}

	public class DataFileVersionObjectDescriptor_CurrentVersionFile_Property : ZPropertyDescriptor {

		public DataFileVersionObjectDescriptor_CurrentVersionFile_Property(IZTypeMap typeMap)
			: base(typeMap, "CurrentVersionFile", "currentVersionFile", typeof(DataFile), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
		}

		public override object GetValue(object o) { return ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).CurrentVersionFile; }

		public override void SetValue(object o, object val) { ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).CurrentVersionFile = val.RequireReference<DataFile>("CurrentVersionFile"); }

	}

	public class DataFileVersionObjectDescriptor_Version_Property : ZPropertyDescriptor {

		/// <summary>
		/// Version is a uint with a boxed 0U default, so the default object and the setter's null
		/// fallback share the same type.
		/// </summary>
		public DataFileVersionObjectDescriptor_Version_Property(IZTypeMap typeMap)
			: base(typeMap, "Version", "version", typeof(uint), 0U, new HashSet<string>() {  },  null, false) {
			IsSettable = true;
		}

		public override object GetValue(object o) { return ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).Version; }

		/// <summary>
		/// Null becomes 0U. Any other boxed type fails at unboxing, because unboxing needs the
		/// exact type. For example, a boxed int 3 throws InvalidCastException even though the value
		/// fits in a uint.
		/// </summary>
		public override void SetValue(object o, object val) { ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).Version = ((uint)(val ?? 0U)); }

	}

	public class DataFileVersionObjectDescriptor_Data_Property : ZPropertyDescriptor {

		/// <summary>
		/// Raw bytes are held as a byte[] reference. The setter passes the member name "Data" to
		/// RequireReference.
		/// </summary>
		public DataFileVersionObjectDescriptor_Data_Property(IZTypeMap typeMap)
			: base(typeMap, "Data", "data", typeof(byte[]), null, new HashSet<string>() {  },  null, false) {
			IsSettable = true;
		}

		public override object GetValue(object o) { return ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).Data; }

		public override void SetValue(object o, object val) { ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).Data = val.RequireReference<byte[]>("Data"); }

	}

	public class DataFileVersionObjectDescriptor_HostedPath_Property : ZPropertyDescriptor {

		/// <summary>
		/// Without IsSettable and with no SetValue override, HostedPath can only be read through
		/// this descriptor. It is also excluded from input and output.
		/// </summary>
		public DataFileVersionObjectDescriptor_HostedPath_Property(IZTypeMap typeMap)
			: base(typeMap, "HostedPath", "hostedPath", typeof(string), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).HostedPath; }

	}

	public class DataFileVersionObjectDescriptor_ScoreVersions_Property : ZPropertyDescriptor {

		/// <summary>
		/// The member type is List&lt;ScoreVersion&gt;, so the setter below expects that exact list
		/// type through RequireReference.
		/// </summary>
		public DataFileVersionObjectDescriptor_ScoreVersions_Property(IZTypeMap typeMap)
			: base(typeMap, "ScoreVersions", "scoreVersions", typeof(List<ScoreVersion>), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			// Only this descriptor in these files sets ChildPropertyName and ChildDeleteBehavior.
			// It ties the ScoreVersion list to the name "FileVersion" with
			// ApiDeleteBehavior.Restrict.
			ChildPropertyName = "FileVersion";
			ChildDeleteBehavior = ApiDeleteBehavior.Restrict;
		}

		public override object GetValue(object o) { return ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).ScoreVersions; }

		public override void SetValue(object o, object val) { ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).ScoreVersions = val.RequireReference<List<ScoreVersion>>("ScoreVersions"); }

	}

	public class DataFileVersionObjectDescriptor_Url_Property : ZPropertyDescriptor {

		/// <summary>
		/// Read-only like HostedPath: no IsSettable, no SetValue, ignored for input and output, and
		/// marked inherited.
		/// </summary>
		public DataFileVersionObjectDescriptor_Url_Property(IZTypeMap typeMap)
			: base(typeMap, "Url", "url", typeof(string), null, new HashSet<string>() {  },  null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) { return ((o as DataFileVersion) ?? throw new NullReferenceException(string.Format("{0} is not a DataFileVersion", o.GetType()))).Url; }

	}

}
