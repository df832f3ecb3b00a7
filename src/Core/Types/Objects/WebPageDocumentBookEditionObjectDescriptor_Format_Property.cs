/*
 * Maps the Format member of WebPageDocumentBookEdition as a settable BookFormat enum property,
 * with null passed as the descriptor default.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentBookEditionObjectDescriptor_Format_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookEditionObjectDescriptor_Format_Property(IZTypeMap typeMap) : base(typeMap, "Format", "format", typeof(BookFormat), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsSettable = true;
        }
        
        /// <summary>
        /// Reading from a null or non-edition target throws NullReferenceException, whose message
        /// names the runtime type when the target is not null.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentBookEdition ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookEdition")).Format;
        }
        
        /// <summary>
        /// A null value is stored as BookFormat.Unknown, and a boxed BookFormat is stored directly.
        /// A value that cannot unbox to BookFormat throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentBookEdition ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookEdition")).Format = (BookFormat)(val ?? BookFormat.Unknown);
        }
    }

}
