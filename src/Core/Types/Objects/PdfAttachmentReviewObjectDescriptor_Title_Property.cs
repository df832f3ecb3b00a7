/*
 * Describes PdfAttachmentReview.Title as a settable string property with false as its last
 * argument. It is configured the same way as ActionId and State.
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
    public class PdfAttachmentReviewObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }
        public override object? GetValue(object o) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).Title;
#nullable enable
        /// <summary>
        /// Passes the value and the name Title to RequireReference&lt;string&gt;. It does not use
        /// an as-cast like Preview, which would quietly turn a mismatch into null on this line.
        /// </summary>
        public override void SetValue(object o,object? val) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).Title = val.RequireReference<string>("Title");
#nullable disable
    }
}
