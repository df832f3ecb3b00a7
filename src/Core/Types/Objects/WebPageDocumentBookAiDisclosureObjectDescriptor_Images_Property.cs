/*
 * Maps the Images member of WebPageDocumentBookAiDisclosure as a settable BookAiUse enum property,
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
   
    public class WebPageDocumentBookAiDisclosureObjectDescriptor_Images_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookAiDisclosureObjectDescriptor_Images_Property(IZTypeMap typeMap) : base(typeMap, "Images", "images", typeof(BookAiUse), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentBookAiDisclosure ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookAiDisclosure")).Images;
        }
        
        /// <summary>
        /// A null value is stored as BookAiUse.None, and a boxed BookAiUse is stored as it is. A
        /// value that cannot unbox to BookAiUse, such as a string, throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentBookAiDisclosure ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookAiDisclosure")).Images = (BookAiUse)(val ?? BookAiUse.None);
        }
    }

}
