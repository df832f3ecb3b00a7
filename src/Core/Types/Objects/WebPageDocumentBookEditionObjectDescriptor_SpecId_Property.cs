/*
 * Maps the SpecId string of WebPageDocumentBookEdition as a settable descriptor property, with a
 * null default and false as the final base argument.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentBookEditionObjectDescriptor_SpecId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookEditionObjectDescriptor_SpecId_Property(IZTypeMap typeMap) : base(typeMap, "SpecId", "specId", typeof(string), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsSettable = true;
        }
        
        /// <summary>
        /// A null target, or one that is not a WebPageDocumentBookEdition, throws
        /// NullReferenceException.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentBookEdition ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookEdition")).SpecId;
        }
        
        /// <summary>
        /// The value passes through ZTypeDescriptor.RequireReference under the name "SpecId" and
        /// the result is assigned, rather than being cast with as.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentBookEdition ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentBookEdition")).SpecId = ZTypeDescriptor.RequireReference<string>(val, "SpecId");
        }
    }

}
