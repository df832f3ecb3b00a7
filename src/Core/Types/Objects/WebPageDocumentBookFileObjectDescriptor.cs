/*
 * Registers the WebPageDocumentBookFile type with the type map under the output name
 * "WebPageDocumentBookFile" and the input name "WebPageDocumentBookFileInput". It builds one
 * property descriptor per field from the same type map.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects {
public class WebPageDocumentBookFileObjectDescriptor : ZObjectDescriptor {
	/// <summary>
	/// Properties load in a fixed order. The five file fields come first (Role, FileId,
	/// FileVersionId, Sha256 and Bytes), then the inherited Uuid, EventProperties, EventTags, Log
	/// and Context descriptors.
	/// </summary>
	public WebPageDocumentBookFileObjectDescriptor( IZTypeMap typeMap ) : base( typeMap, "WebPageDocumentBookFile", "WebPageDocumentBookFileInput", typeof( WebPageDocumentBookFile ), isInterface: default, isScalar: default, typeCode: default ) {
		LoadProperty( new WebPageDocumentBookFileObjectDescriptor_Role_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookFileObjectDescriptor_FileId_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookFileObjectDescriptor_FileVersionId_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookFileObjectDescriptor_Sha256_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookFileObjectDescriptor_Bytes_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookFileObjectDescriptor_Uuid_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookFileObjectDescriptor_EventProperties_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookFileObjectDescriptor_EventTags_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookFileObjectDescriptor_Log_Property( typeMap ) );
		// Adding a field to WebPageDocumentBookFile needs both a matching descriptor class and a
		// LoadProperty call in this constructor.
		LoadProperty( new WebPageDocumentBookFileObjectDescriptor_Context_Property( typeMap ) );
	}
}
}
