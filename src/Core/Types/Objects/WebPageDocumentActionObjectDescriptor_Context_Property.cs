/*
 * Exposes the Context member of WebPageDocumentAction to the type map as an IZContext descriptor
 * property that is ignored for input and output, settable and inherited. GetValue and SetValue
 * both cast the target before they touch the member.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentActionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageDocumentActionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// A target that is not a WebPageDocumentAction throws NullReferenceException with its
        /// runtime type in the message. A null target also throws NullReferenceException, raised by
        /// the GetType call that builds that message.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAction ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAction")).Context;
        }
        
        /// <summary>
        /// The incoming value is passed with the name "Context" through
        /// ZTypeDescriptor.RequireReference, and the result is what gets assigned.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentAction ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAction")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

}
