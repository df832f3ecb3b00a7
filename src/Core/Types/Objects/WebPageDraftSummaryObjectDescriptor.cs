/*
 * Describes WebPageDraftSummary to the type map, with output name "WebPageDraftSummary" and input
 * name "WebPageDraftSummaryInput". It registers sixteen property descriptors, each built from the
 * same typeMap.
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
public class WebPageDraftSummaryObjectDescriptor : ZObjectDescriptor
{
    public WebPageDraftSummaryObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageDraftSummary", "WebPageDraftSummaryInput", typeof(WebPageDraftSummary))
    {
        // The first eleven are settable data. PageId, Title and OwnerId write through
        // ZTypeDescriptor.RequireReference. CurrentRevisionId, SubmittedAt, SubmittedSequence and
        // UpdatedAt use as-casts that turn mismatched values into null. EditSequence,
        // PageIsPublished, State and SourceKind replace null with a default before unboxing.
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_PageId_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_Title_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_OwnerId_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_State_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_EditSequence_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_SubmittedSequence_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_SubmittedAt_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_UpdatedAt_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_CurrentRevisionId_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_SourceKind_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_PageIsPublished_Property(typeMap));
        // Uuid and the event, Log and Context descriptors come last; the Uuid one is ignored for
        // input and output and inherited.
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_Uuid_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_EventProperties_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_EventTags_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_Log_Property(typeMap));
        LoadProperty(new WebPageDraftSummaryObjectDescriptor_Context_Property(typeMap));
    }
}
}
