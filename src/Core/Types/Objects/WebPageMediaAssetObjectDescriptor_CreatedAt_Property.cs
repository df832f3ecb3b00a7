/*
 * Exposes the non-nullable DateTime CreatedAt member of WebPageMediaAsset, so it can be read and
 * written through untyped calls on the type map.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{

    //Property: DateTime : [non-nullable(0)] 
    public class WebPageMediaAssetObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt" , 
        typeof(System.DateTime), null, new HashSet<string>(), null, 
        false) {IsSettable = true;}
        /// <summary>
        /// The DateTime is returned boxed, so a successful call never returns null.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).CreatedAt;
        }

        /// <summary>
        /// A null val becomes default(DateTime), which is DateTime.MinValue. Any non-null val must
        /// be a boxed DateTime, because unboxing a string or any other type throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).CreatedAt = (System.DateTime)(val ?? default(System.DateTime));
        }
    }
}
