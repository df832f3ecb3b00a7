/*
 * Maps the FileVersionId string of WebPageDocumentAction to "FileVersionId" and "fileVersionId".
 * It is settable, with a null default and true passed as the final base argument.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentActionObjectDescriptor_FileVersionId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentActionObjectDescriptor_FileVersionId_Property(IZTypeMap typeMap) : base(typeMap, "FileVersionId", "fileVersionId", typeof(string), null, new HashSet<string>(), (IApiAuthorize)null, true) {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAction ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAction")).FileVersionId;
        }
        
        /// <summary>
        /// The as cast turns null or any non-string value into null, so setting a number stores
        /// null instead of throwing. A wrongly typed target still throws NullReferenceException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.WebPages.WebPageDocumentAction ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAction")).FileVersionId = val as string;
        }
    }

}
