/*
 * Exposes the EventProperties dictionary of WebPageDocumentBookAiDisclosure through GetValue
 * alone. It is ignored for input and output and marked inherited.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentBookAiDisclosureObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookAiDisclosureObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// Returns the dictionary instance itself. No SetValue override exists and IsSettable is
        /// left unset. A null or wrongly typed target throws NullReferenceException.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentBookAiDisclosure ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookAiDisclosure")).EventProperties;
        }
    }

}
