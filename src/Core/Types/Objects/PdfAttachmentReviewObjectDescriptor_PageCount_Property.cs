/*
 * Describes PdfAttachmentReview.PageCount as a settable int? property. The descriptor passes true
 * as its last argument, and writes use an as-cast to int?.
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
    public class PdfAttachmentReviewObjectDescriptor_PageCount_Property : ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_PageCount_Property(IZTypeMap typeMap) : base(typeMap, "PageCount", "pageCount", typeof(int?), null, new HashSet<string?>(), null, true)
        {
            IsSettable = true;
        }
        public override object? GetValue(object o) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).PageCount;
#nullable enable
        /// <summary>
        /// The as-cast does not convert between numeric types. A boxed int 12 stores 12, but a
        /// boxed long 12L or a double 12.0 yields null, so PageCount is cleared.
        /// </summary>
        public override void SetValue(object o,object? val) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).PageCount = val as int?;
#nullable disable
    }
}
