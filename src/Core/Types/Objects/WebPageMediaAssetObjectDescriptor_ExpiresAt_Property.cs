/*
 * Adapts the nullable DateTime ExpiresAt member of WebPageMediaAsset to the ZPropertyDescriptor
 * contract, so it can be read and written through untyped calls.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{

    //Property: Nullable<DateTime> : [non-nullable(0)] 
    public class WebPageMediaAssetObjectDescriptor_ExpiresAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The descriptor is registered as "ExpiresAt" and "expiresAt" with type DateTime?, and
        /// IsSettable is turned on after the base constructor runs.
        /// </summary>
        public WebPageMediaAssetObjectDescriptor_ExpiresAt_Property(IZTypeMap typeMap) : base(typeMap, "ExpiresAt", "expiresAt" , 
        typeof(System.Nullable<System.DateTime>), null, new HashSet<string>(), null, 
        true) {IsSettable = true;}
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).ExpiresAt;
        }

        /// <summary>
        /// Because the value is converted with as, a boxed DateTime is stored, while null or a
        /// value of any other type, such as a string, clears ExpiresAt to null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).ExpiresAt = val as System.Nullable<System.DateTime>;
        }
    }
}
