/*
 * Registers WebPagePublicationDelivery, the type of WebPagePublication's DeliveryState, as a
 * scalar with no loaded properties and the same output and input name.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages;
using IZ.Core.Observability.Logging;
using Veldetro.Core;

namespace Veldetro.Core.Types.Objects
{
	public class WebPagePublicationDeliveryObjectDescriptor: ZObjectDescriptor
	{
		public WebPagePublicationDeliveryObjectDescriptor( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "WebPagePublicationDelivery",
			inputName: "WebPagePublicationDelivery",
			type: typeof( WebPagePublicationDelivery ),
			isInterface: false,
			isScalar: true,
			typeCode: 0
		)
		{
		}
	}
}
