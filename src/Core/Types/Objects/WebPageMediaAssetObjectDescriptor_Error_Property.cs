/*
 * Exposes the string Error member of WebPageMediaAsset, so it can be read and written through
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
    public class WebPageMediaAssetObjectDescriptor_Error_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_Error_Property(IZTypeMap typeMap) : base(typeMap, "Error", "error" , 
        typeof(string), null, new HashSet<string>(), null, 
        true) {IsSettable = true;}
        /// <summary>
        /// If o is null, o.GetType() is called on null while the message is built, so a
        /// NullReferenceException without the custom text is thrown.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).Error;
        }

        /// <summary>
        /// The value is converted with as string, so null or any non-string val, such as a boxed
        /// int, sets Error to null instead of throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).Error = val as string;
        }
    }
}
