/*
 * Maps the int Order of WebPageDocumentAnswer as a settable descriptor property, with 0 passed as
 * the default value.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentAnswerObjectDescriptor_Order_Property : ZPropertyDescriptor
    {
        public WebPageDocumentAnswerObjectDescriptor_Order_Property(IZTypeMap typeMap) : base(typeMap, "Order", "order", typeof(int), 0, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAnswer ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAnswer")).Order;
        }
        
        /// <summary>
        /// A null value becomes 0 through ?? before the unbox. A boxed int 3 is stored as 3, but a
        /// boxed long 3 or the string "3" throws InvalidCastException, because unboxing needs an
        /// exact int.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentAnswer ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAnswer")).Order = (int)(val ?? 0);
        }
    }

}
