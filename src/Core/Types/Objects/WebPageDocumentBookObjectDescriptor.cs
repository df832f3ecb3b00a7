/*
 * Registers the WebPageDocumentBook type with the type map under the output name
 * "WebPageDocumentBook" and the input name "WebPageDocumentBookInput". It loads twelve property
 * descriptors, each built from the same type map.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects {
public class WebPageDocumentBookObjectDescriptor : ZObjectDescriptor {
	/// <summary>
	/// Book-specific properties come first, from Subtitle through Editions, then Uuid,
	/// EventProperties, EventTags, Log and Context, the same tail order the file descriptor uses.
	/// </summary>
	public WebPageDocumentBookObjectDescriptor( IZTypeMap typeMap ) : base( typeMap, "WebPageDocumentBook", "WebPageDocumentBookInput", typeof( WebPageDocumentBook ), isInterface: default, isScalar: default, typeCode: default ) {
		LoadProperty( new WebPageDocumentBookObjectDescriptor_Subtitle_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookObjectDescriptor_Description_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookObjectDescriptor_BackCoverCopy_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookObjectDescriptor_Keywords_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookObjectDescriptor_Categories_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookObjectDescriptor_AiDisclosure_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookObjectDescriptor_Editions_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookObjectDescriptor_Uuid_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookObjectDescriptor_EventProperties_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookObjectDescriptor_EventTags_Property( typeMap ) );
		LoadProperty( new WebPageDocumentBookObjectDescriptor_Log_Property( typeMap ) );
		// Adding a book field needs both a descriptor class and a LoadProperty call in this
		// constructor.
		LoadProperty( new WebPageDocumentBookObjectDescriptor_Context_Property( typeMap ) );
	}
}
}
