/*
 * Describes PdfAttachmentReview.FileVersionId as a settable string property. It uses true as its
 * last constructor argument and an as-cast setter, the same as ReleasedFileVersionId.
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
    public class PdfAttachmentReviewObjectDescriptor_FileVersionId_Property : ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_FileVersionId_Property(IZTypeMap typeMap) : base(typeMap, "FileVersionId", "fileVersionId", typeof(string), null, new HashSet<string?>(), null, true)
        {
            IsSettable = true;
        }
        public override object? GetValue(object o) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).FileVersionId;
#nullable enable
        /// <summary>
        /// Writes a string value as it is. A null or any non-string value sets FileVersionId to
        /// null, with no exception from this line.
        /// </summary>
        public override void SetValue(object o,object? val) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).FileVersionId = val as string;
#nullable disable
    }
}
