/*
 * Exposes the string UploadContentType member of a WebPageMediaGrant, so it can be read and
 * written through untyped calls on the type map.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{

    //Property: String : [non-nullable(0)] 
    public class WebPageMediaGrantObjectDescriptor_UploadContentType_Property : ZPropertyDescriptor
    {
        public WebPageMediaGrantObjectDescriptor_UploadContentType_Property(IZTypeMap typeMap) : base(typeMap, "UploadContentType", "uploadContentType" , 
        typeof(string), null, new HashSet<string>(), null, 
        false) {IsSettable = true;}
        /// <summary>
        /// If o is not a WebPageMediaGrant, a NullReferenceException is thrown whose message names
        /// o's runtime type.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).UploadContentType;
        }

        /// <summary>
        /// Unlike the asset's string members, which use as string, this passes val and the name
        /// "UploadContentType" to ZTypeDescriptor.RequireReference, typed for string, and assigns
        /// the result.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).UploadContentType = ZTypeDescriptor.RequireReference<string>(val, nameof(global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant.UploadContentType));
        }
    }
}
