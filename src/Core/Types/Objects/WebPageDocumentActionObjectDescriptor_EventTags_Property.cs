/*
 * Exposes the EventTags dictionary of WebPageDocumentAction through GetValue alone. It is ignored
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
   
    public class WebPageDocumentActionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public WebPageDocumentActionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// Returns the EventTags dictionary itself, and no SetValue override is given. A target
        /// that is null or of another type throws NullReferenceException.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAction ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAction")).EventTags;
        }
    }

}
