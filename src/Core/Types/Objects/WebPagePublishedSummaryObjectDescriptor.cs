/*
 * Registers WebPagePublishedSummary with the type map as a non-scalar object, under the output
 * name WebPagePublishedSummary and the input name WebPagePublishedSummaryInput. Its constructor
 * builds twelve property descriptors from the same typeMap and passes each to LoadProperty in a
 * fixed order, from RevisionId through Context.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages.Editing;
using IZ.Core.Observability.Logging;
using Veldetro.Core;

namespace Veldetro.Core.Types.Objects
{
	public class WebPagePublishedSummaryObjectDescriptor: ZObjectDescriptor
	{
		public WebPagePublishedSummaryObjectDescriptor( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "WebPagePublishedSummary",
			inputName: "WebPagePublishedSummaryInput",
			type: typeof( WebPagePublishedSummary ),
			isInterface: false,
			isScalar: false,
			typeCode: 0
		)
		{
			// As in WebPagePublicationObjectDescriptor, Uuid, EventProperties, EventTags, Log and
			// Context are loaded last and in that order, after the seven summary-specific
			// descriptors.
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_RevisionId_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_PublishedAt_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_FirstCrawledAt_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_Impressions28d_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_Clicks28d_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_Position28d_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_SamplesComplete_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_Uuid_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_EventProperties_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_EventTags_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_Log_Property( typeMap ) );
			LoadProperty( new WebPagePublishedSummaryObjectDescriptor_Context_Property( typeMap ) );
		}
	}
}
