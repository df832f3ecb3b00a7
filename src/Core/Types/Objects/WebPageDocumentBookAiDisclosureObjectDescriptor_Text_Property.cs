/*
 * Maps the Text member of WebPageDocumentBookAiDisclosure as a settable descriptor property. Here
 * Text holds a BookAiUse enum, not a string.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentBookAiDisclosureObjectDescriptor_Text_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookAiDisclosureObjectDescriptor_Text_Property(IZTypeMap typeMap) : base(typeMap, "Text", "text", typeof(BookAiUse), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentBookAiDisclosure ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookAiDisclosure")).Text;
        }
        
        /// <summary>
        /// Null is replaced by BookAiUse.None before the unbox, so clearing the value resets it to
        /// None. A value of another type that cannot unbox to BookAiUse, such as the string "None",
        /// throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentBookAiDisclosure ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookAiDisclosure")).Text = (BookAiUse)(val ?? BookAiUse.None);
        }
    }

}
