/*
 * Maps the AnswerId string of WebPageDocumentAnswer as a settable descriptor property, with a null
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
   
    public class WebPageDocumentAnswerObjectDescriptor_AnswerId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentAnswerObjectDescriptor_AnswerId_Property(IZTypeMap typeMap) : base(typeMap, "AnswerId", "answerId", typeof(string), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAnswer ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAnswer")).AnswerId;
        }
        
        /// <summary>
        /// The value is passed with the name "AnswerId" through ZTypeDescriptor.RequireReference
        /// and the result is assigned, instead of using the as cast that the action's string
        /// setters use. A null or wrongly typed target throws NullReferenceException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentAnswer ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAnswer")).AnswerId = ZTypeDescriptor.RequireReference<string>(val, "AnswerId");
        }
    }

}
