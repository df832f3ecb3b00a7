/*
 * Registers WebPageDraftState with the type map under one name for both output and input. It
 * passes false and true as extra base arguments and loads no properties.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.Types;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftStateObjectDescriptor : ZObjectDescriptor
{
    public WebPageDraftStateObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageDraftState", "WebPageDraftState", typeof(WebPageDraftState), false, true)
    {
    }
}
}
