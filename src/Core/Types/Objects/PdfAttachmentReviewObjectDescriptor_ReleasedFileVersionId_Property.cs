/*
 * Describes PdfAttachmentReview.ReleasedFileVersionId as a settable string property. Apart from
 * the member it targets, it is configured like FileVersionId: true last argument and an as-cast
 * setter.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
    public class PdfAttachmentReviewObjectDescriptor_ReleasedFileVersionId_Property : ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_ReleasedFileVersionId_Property(IZTypeMap typeMap) : base(typeMap, "ReleasedFileVersionId", "releasedFileVersionId", typeof(string), null, new HashSet<string?>(), null, true)
        {
            IsSettable = true;
        }
        public override object? GetValue(object o) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).ReleasedFileVersionId;
#nullable enable
        /// <summary>
        /// Assigns the value if it is a string and null otherwise. For example, a Guid passed here
        /// leaves ReleasedFileVersionId null instead of its text form.
        /// </summary>
        public override void SetValue(object o,object? val) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).ReleasedFileVersionId = val as string;
#nullable disable
    }
}
