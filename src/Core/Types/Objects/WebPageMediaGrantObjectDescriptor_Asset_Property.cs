/*
 * Exposes the WebPageMediaAsset held in the Asset member of a WebPageMediaGrant, so the grant
 * descriptor can read or replace it through untyped calls.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{

    //Property: WebPageMediaAsset : [non-nullable(1)] 
    public class WebPageMediaGrantObjectDescriptor_Asset_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Unlike the scalar descriptors, which pass an empty set, this one passes a sixth base
        /// argument that is a set holding one null entry.
        /// </summary>
        public WebPageMediaGrantObjectDescriptor_Asset_Property(IZTypeMap typeMap) : base(typeMap, "Asset", "asset" , 
        typeof(global::Veldetro.Core.WebPages.WebPageMediaAsset), null, new HashSet<string> { null }, null, 
        false) {IsSettable = true;}
        /// <summary>
        /// If o is not a WebPageMediaGrant, a NullReferenceException is thrown whose message names
        /// o's runtime type.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).Asset;
        }

        /// <summary>
        /// Passes val and the name "Asset" to ZTypeDescriptor.RequireReference, typed for
        /// WebPageMediaAsset, and assigns the result.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).Asset = ZTypeDescriptor.RequireReference<global::Veldetro.Core.WebPages.WebPageMediaAsset>(val, nameof(global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant.Asset));
        }
    }
}
