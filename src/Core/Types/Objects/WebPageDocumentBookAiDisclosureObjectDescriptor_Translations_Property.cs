/*
 * Maps the Translations member of WebPageDocumentBookAiDisclosure as a settable BookAiUse enum
 * property, declared like Images and Text, with a null descriptor default.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentBookAiDisclosureObjectDescriptor_Translations_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookAiDisclosureObjectDescriptor_Translations_Property(IZTypeMap typeMap) : base(typeMap, "Translations", "translations", typeof(BookAiUse), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentBookAiDisclosure ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookAiDisclosure")).Translations;
        }
        
        /// <summary>
        /// A null value becomes BookAiUse.None before the unbox, and a boxed BookAiUse is stored
        /// unchanged. Anything that cannot unbox to BookAiUse throws InvalidCastException, and a
        /// wrongly typed target throws NullReferenceException first.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentBookAiDisclosure ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookAiDisclosure")).Translations = (BookAiUse)(val ?? BookAiUse.None);
        }
    }

}
