/*
 * Maps the DesignId string of WebPageDocumentAction to the descriptor names "DesignId" and
 * "designId". It is settable, with a null default and true as the final base argument.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentActionObjectDescriptor_DesignId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentActionObjectDescriptor_DesignId_Property(IZTypeMap typeMap) : base(typeMap, "DesignId", "designId", typeof(string), null, new HashSet<string>(), (IApiAuthorize)null, true) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAction ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAction")).DesignId;
        }
        
        /// <summary>
        /// The value is assigned through an as cast, so null or any non-string value, such as a
        /// boxed int 7, is stored as null rather than raising an error.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentAction ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAction")).DesignId = val as string;
        }
    }

}
