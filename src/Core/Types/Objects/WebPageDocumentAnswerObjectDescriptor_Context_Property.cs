/*
 * Exposes the Context member of WebPageDocumentAnswer as an IZContext descriptor property that is
 * ignored for input and output, settable and inherited. Both accessors cast the target first.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentAnswerObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageDocumentAnswerObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// A target that is not a WebPageDocumentAnswer throws NullReferenceException with its
        /// runtime type in the message. A null target also throws NullReferenceException, from the
        /// GetType call that builds that message.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAnswer ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAnswer")).Context;
        }
        
        /// <summary>
        /// The value goes through ZTypeDescriptor.RequireReference under the name "Context" before
        /// it is assigned.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentAnswer ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAnswer")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

}
