/*
 * Builds the object descriptor for PdfAttachmentReview under the names PdfAttachmentReview and
 * PdfAttachmentReviewInput. The constructor creates fifteen property descriptors, all sharing the
 * same typeMap, and passes each to LoadProperty. The ActionId through Title descriptors each cast
 * their target to PdfAttachmentReview and read or, where settable, write one member. Those marked
 * true in their last constructor argument use as-casts, and the rest use RequireReference.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages.Editing;
#nullable enable

namespace Veldetro.Core.Types.Objects
{
    public class PdfAttachmentReviewObjectDescriptor : ZObjectDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "PdfAttachmentReview", "PdfAttachmentReviewInput", typeof(PdfAttachmentReview), false, false, 0)
        {
            // LoadProperty is called once per descriptor, in this order. The reviewed data members
            // come first, and Uuid, EventProperties, EventTags, Log and Context come last. A new
            // member needs its own descriptor class and a LoadProperty call here.
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_ActionId_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_State_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_PageCount_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_Preview_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_DesignId_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_FileVersionId_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_ReleasedFileVersionId_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_AffectedPages_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_SharedReadTruncated_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new PdfAttachmentReviewObjectDescriptor_Context_Property(typeMap));
        }
    }
}
