/*
 * Describes PdfAttachmentReview.ActionId as a settable string property that passes false as its
 * last constructor argument. Writes go through RequireReference<string>.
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
    public class PdfAttachmentReviewObjectDescriptor_ActionId_Property : ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_ActionId_Property(IZTypeMap typeMap) : base(typeMap, "ActionId", "actionId", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }
        /// <summary>
        /// The nullable annotation context is disabled at this point, because this file has no
        /// enable directive before the constructor and GetValue. Only SetValue is wrapped in
        /// #nullable enable.
        /// </summary>
        public override object? GetValue(object o) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).ActionId;
#nullable enable
        /// <summary>
        /// Hands the value to RequireReference&lt;string&gt; with the name ActionId, unlike the
        /// DesignId-style setters, whose as-cast turns mismatches into null.
        /// </summary>
        public override void SetValue(object o,object? val) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).ActionId = val.RequireReference<string>("ActionId");
#nullable disable
    }
}
