/*
 * Exposes the string StorageKey member of WebPageMediaAsset, so it can be read and written through
 * untyped calls on the type map.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{

    //Property: String : [non-nullable(0)] 
    public class WebPageMediaAssetObjectDescriptor_StorageKey_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_StorageKey_Property(IZTypeMap typeMap) : base(typeMap, "StorageKey", "storageKey" , 
        typeof(string), null, new HashSet<string>(), null, 
        true) {IsSettable = true;}
        /// <summary>
        /// If o is not a WebPageMediaAsset, a NullReferenceException is thrown whose message names
        /// o's runtime type.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).StorageKey;
        }

        /// <summary>
        /// The value is converted with as string, so null or any non-string val, such as a boxed
        /// int, sets StorageKey to null instead of throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).StorageKey = val as string;
        }
    }
}
