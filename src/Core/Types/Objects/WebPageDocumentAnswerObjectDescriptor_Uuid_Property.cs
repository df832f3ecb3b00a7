/*
 * Exposes the Uuid string of WebPageDocumentAnswer through GetValue alone. It is ignored for input
 * and output and marked inherited.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentAnswerObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public WebPageDocumentAnswerObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// No SetValue override is present. Reading from a null or wrongly typed target throws
        /// NullReferenceException.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAnswer ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAnswer")).Uuid;
        }
    }

}
