/*
 * Exposes the Uuid string of WebPageDocumentBookAiDisclosure through GetValue alone. It is ignored
 * for input and output and marked inherited.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentBookAiDisclosureObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookAiDisclosureObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// No SetValue override is present. Reading from a null or wrongly typed target throws
        /// NullReferenceException.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentBookAiDisclosure ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookAiDisclosure")).Uuid;
        }
    }

}
