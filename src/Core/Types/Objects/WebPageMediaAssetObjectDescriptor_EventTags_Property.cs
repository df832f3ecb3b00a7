/*
 * Gives read-only access to the Dictionary<string, object> EventTags member of a
 * WebPageMediaAsset. The class has no SetValue override.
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
    public class WebPageMediaAssetObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The member is flagged as ignored for input and output and as inherited. IsSettable is
        /// left unset, which matches the missing setter.
        /// </summary>
        public WebPageMediaAssetObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags" , 
        typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>(), null, 
        false) {IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;}
        /// <summary>
        /// Returns whatever the asset's EventTags getter yields, typed as object.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).EventTags;
        }
    }
}
