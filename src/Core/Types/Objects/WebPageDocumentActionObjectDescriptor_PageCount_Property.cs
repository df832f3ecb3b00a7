/*
 * Maps the nullable int PageCount of WebPageDocumentAction as a settable descriptor property, with
 * null as its default and true as the final base argument.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentActionObjectDescriptor_PageCount_Property : ZPropertyDescriptor
    {
        public WebPageDocumentActionObjectDescriptor_PageCount_Property(IZTypeMap typeMap) : base(typeMap, "PageCount", "pageCount", typeof(int?), null, new HashSet<string>(), (IApiAuthorize)null, true) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAction ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAction")).PageCount;
        }
        
        /// <summary>
        /// The as int? cast keeps a boxed int, so 12 stays 12, and keeps null as null. It also
        /// turns any other type, such as a boxed long 12 or the string "12", into null without an
        /// error.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentAction ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAction")).PageCount = val as int?;
        }
    }

}
