/*
 * Exposes the IZLogger held in Log on WebPageDocumentAnswer through GetValue alone. It is ignored
 * for input and output and marked inherited.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   
    public class WebPageDocumentAnswerObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public WebPageDocumentAnswerObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>(), (IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// Only reading is overridden. A target that is null or not a WebPageDocumentAnswer throws
        /// NullReferenceException.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.WebPages.WebPageDocumentAnswer ?? throw new NullReferenceException("" + o.GetType() + " is not a WebPageDocumentAnswer")).Log;
        }
    }

}
