using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
	//-------------------------------------------------------------------
	public class WebPageMediaKindObjectDescriptor : ZObjectDescriptor
	{
		//-------------------------------------------------------
		public WebPageMediaKindObjectDescriptor(IZTypeMap typeMap)
			: base(typeMap, "WebPageMediaKind", "WebPageMediaKind", typeof(WebPageMediaKind), false, true, (byte) 0)
		{
		}
	}
}
