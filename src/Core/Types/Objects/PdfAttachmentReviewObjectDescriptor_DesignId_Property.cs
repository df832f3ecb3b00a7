/*
 * Describes PdfAttachmentReview.DesignId as a settable string property with true as its last
 * constructor argument. That pairing with an as-cast setter matches the other nullable members of
 * this type.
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
    public class PdfAttachmentReviewObjectDescriptor_DesignId_Property : ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_DesignId_Property(IZTypeMap typeMap) : base(typeMap, "DesignId", "designId", typeof(string), null, new HashSet<string?>(), null, true)
        {
            IsSettable = true;
        }
        public override object? GetValue(object o) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).DesignId;
#nullable enable
        /// <summary>
        /// Any value that is not a string becomes null through the as-cast. For example, a boxed
        /// int 42 clears DesignId instead of being converted to "42".
        /// </summary>
        public override void SetValue(object o,object? val) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).DesignId = val as string;
#nullable disable
    }
}
