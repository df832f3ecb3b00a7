/*
 * Gives read-only access to the Dictionary<string, object> EventProperties member of a
 * WebPageMediaAsset. The class has no SetValue override, so the value cannot be assigned through
 * this descriptor.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{

    //Property: Dictionary<String, Object> : [non-nullable(0)] 
    public class WebPageMediaAssetObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The member is flagged as ignored for input and output and as inherited. IsSettable is
        /// left unset.
        /// </summary>
        public WebPageMediaAssetObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties" , 
        typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>(), null, 
        false) {IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;}
        /// <summary>
        /// Returns whatever the asset's EventProperties getter yields, typed as object.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).EventProperties;
        }
    }
}
