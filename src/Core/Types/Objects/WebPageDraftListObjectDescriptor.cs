/*
 * Describes WebPageDraftList to the type map, with output name "WebPageDraftList" and input name
 * "WebPageDraftListInput", and registers its seven property descriptors.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core;
using Veldetro.Core.Types;
using Veldetro.Core.Types.Objects;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftListObjectDescriptor : ZObjectDescriptor
{
    public WebPageDraftListObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageDraftList", "WebPageDraftListInput", typeof(WebPageDraftList))
    {
        // Each descriptor is built from the same typeMap. Entries and Total are the settable data.
        // The Uuid, event, Log and Context descriptors after them are all flagged ignored for
        // input and output.
        LoadProperty(new WebPageDraftListObjectDescriptor_Entries_Property(typeMap));
        LoadProperty(new WebPageDraftListObjectDescriptor_Total_Property(typeMap));
        LoadProperty(new WebPageDraftListObjectDescriptor_Uuid_Property(typeMap));
        LoadProperty(new WebPageDraftListObjectDescriptor_EventProperties_Property(typeMap));
        LoadProperty(new WebPageDraftListObjectDescriptor_EventTags_Property(typeMap));
        LoadProperty(new WebPageDraftListObjectDescriptor_Log_Property(typeMap));
        LoadProperty(new WebPageDraftListObjectDescriptor_Context_Property(typeMap));
    }
}
}
