/*
 * Exposes the WebPageMediaLimits object in the Limits member of a WebPageMediaGrant, so it can be
 * read or replaced through untyped calls on the type map.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{

    //Property: WebPageMediaLimits : [non-nullable(1)] 
    public class WebPageMediaGrantObjectDescriptor_Limits_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Like Asset, this descriptor passes a sixth base argument that is a set holding one null
        /// entry, where the scalar descriptors pass an empty set.
        /// </summary>
        public WebPageMediaGrantObjectDescriptor_Limits_Property(IZTypeMap typeMap) : base(typeMap, "Limits", "limits" , 
        typeof(global::Veldetro.Core.WebPages.Editing.WebPageMediaLimits), null, new HashSet<string> { null }, null, 
        false) {IsSettable = true;}
        public override object GetValue(object o)
        {
            // If o is not a WebPageMediaGrant, a NullReferenceException is thrown whose message
            // names o's runtime type.
            return (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).Limits;
        }

        /// <summary>
        /// Passes val and the name "Limits" to ZTypeDescriptor.RequireReference, typed for
        /// WebPageMediaLimits, and assigns the result.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).Limits = ZTypeDescriptor.RequireReference<global::Veldetro.Core.WebPages.Editing.WebPageMediaLimits>(val, nameof(global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant.Limits));
        }
    }
}
