/*
 * Describes PdfAttachmentReview.State as a settable string property with false as its last
 * constructor argument. Writes go through RequireReference<string>.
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
    public class PdfAttachmentReviewObjectDescriptor_State_Property : ZPropertyDescriptor
    {
        public PdfAttachmentReviewObjectDescriptor_State_Property(IZTypeMap typeMap) : base(typeMap, "State", "state", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }
        /// <summary>
        /// If o is not a PdfAttachmentReview, the throw expression raises NullReferenceException
        /// naming o's runtime type before State is read.
        /// </summary>
        public override object? GetValue(object o) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).State;
#nullable enable
        public override void SetValue(object o,object? val) => (o as PdfAttachmentReview ?? throw new NullReferenceException($"{o.GetType()} is not a PdfAttachmentReview")).State = val.RequireReference<string>("State");
#nullable disable
    }
}
