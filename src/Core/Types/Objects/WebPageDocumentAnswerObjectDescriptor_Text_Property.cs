/*
 * Maps the Text string of WebPageDocumentAnswer as a settable descriptor property, with a null
 * default and false as the final base argument.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentAnswerObjectDescriptor_Text_Property : ZPropertyDescriptor
    {
        public WebPageDocumentAnswerObjectDescriptor_Text_Property(IZTypeMap typeMap) : base(typeMap, "Text", "text", typeof(string), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAnswer ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAnswer")).Text;
        }
        
        /// <summary>
        /// The value goes through ZTypeDescriptor.RequireReference with the name "Text", and its
        /// result is assigned rather than an as cast. A null or wrongly typed target throws
        /// NullReferenceException before that call runs.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentAnswer ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAnswer")).Text = ZTypeDescriptor.RequireReference<string>(val, "Text");
        }
    }

}
