/*
 * Describes PdfAttachmentReview.AffectedPages as a settable List<string> property. Its constructor
 * passes a set holding a single null entry, like the Checkout descriptor of PaymentSubscription.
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
    public class PdfAttachmentReviewObjectDescriptor_AffectedPages_Property : ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_AffectedPages_Property(IZTypeMap typeMap) : base(typeMap, "AffectedPages", "affectedPages", typeof(List<string>), null, new HashSet<string?>{ null }, null, false)
        {
            IsSettable = true;
        }
        public override object? GetValue(object o) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).AffectedPages;
#nullable enable
        /// <summary>
        /// The nullable directives surround only this setter. A string[] is a different type from
        /// List&lt;string&gt;, and this line does no conversion; the value goes to
        /// RequireReference&lt;List&lt;string&gt;&gt;.
        /// </summary>
        public override void SetValue(object o,object? val) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).AffectedPages = val.RequireReference<List<string>>("AffectedPages");
#nullable disable
    }
}
