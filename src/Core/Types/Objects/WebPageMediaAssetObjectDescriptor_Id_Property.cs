/*
 * Exposes the string Id member of WebPageMediaAsset, so it can be read and written through untyped
 * calls. The member is flagged as settable and inherited but not as ignored, unlike Uuid and
 * ItemId.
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
    public class WebPageMediaAssetObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id" , 
        typeof(string), null, new HashSet<string>(), null, 
        false) {IsSettable = true; IsInherited = true;}
        /// <summary>
        /// If o is of another type, the as cast fails and a NullReferenceException is thrown that
        /// names o's runtime type.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).Id;
        }

        /// <summary>
        /// Unlike the other string members here, which use as string, Id passes val and the name
        /// "Id" to ZTypeDescriptor.RequireReference and assigns the result.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).Id = ZTypeDescriptor.RequireReference<string>(val, nameof(global::Veldetro.Core.WebPages.WebPageMediaAsset.Id));
        }
    }
}
