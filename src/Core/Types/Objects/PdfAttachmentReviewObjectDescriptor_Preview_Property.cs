/*
 * Describes PdfAttachmentReview.Preview as a settable string property that passes true as its last
 * constructor argument and uses an as-cast in its setter.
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
    public class PdfAttachmentReviewObjectDescriptor_Preview_Property : ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_Preview_Property(IZTypeMap typeMap) : base(typeMap, "Preview", "preview", typeof(string), null, new HashSet<string?>(), null, true)
        {
            IsSettable = true;
        }
        public override object? GetValue(object o) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).Preview;
#nullable enable
        /// <summary>
        /// A non-string value turns into null here rather than failing, so a wrongly typed Preview
        /// input looks the same as an explicit null.
        /// </summary>
        public override void SetValue(object o,object? val) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).Preview = val as string;
#nullable disable
    }
}
