/*
 * Gives read-only access to the IZLogger held in the Log member of a WebPageMediaAsset. The class
 * has no SetValue override, so the logger cannot be assigned through this descriptor.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{

    //Property: IZLogger : [non-nullable(0)] 
    public class WebPageMediaAssetObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The member is flagged as ignored for input and output and as inherited. IsSettable is
        /// left unset.
        /// </summary>
        public WebPageMediaAssetObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log" , 
        typeof(global::IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>(), null, 
        false) {IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;}
        /// <summary>
        /// Returns whatever the asset's Log getter yields, typed as object.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).Log;
        }
    }
}
