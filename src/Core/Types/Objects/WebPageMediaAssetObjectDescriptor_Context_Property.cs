/*
 * Lets the type map read and assign the IZContext held by a WebPageMediaAsset through untyped
 * calls. The constructor marks the member as ignored for input and output, as inherited, and as
 * settable.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{

    //Property: IZContext : [non-nullable(0)] 
    public class WebPageMediaAssetObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The flags are assigned in the constructor body after the base constructor returns, so
        /// they replace any values the base set for them.
        /// </summary>
        public WebPageMediaAssetObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context" , 
        typeof(global::IZ.Core.Contexts.IZContext), null, new HashSet<string>(), null, 
        false) {IsInputIgnored = true; IsOutputIgnored = true; IsSettable = true; IsInherited = true;}
        /// <summary>
        /// If o is of any other type, the as cast yields null and a NullReferenceException is
        /// thrown that names o's runtime type.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).Context;
        }

        /// <summary>
        /// Passes val and the member name "Context", taken with nameof, to
        /// ZTypeDescriptor.RequireReference, then assigns the result.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).Context = ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, nameof(global::Veldetro.Core.WebPages.WebPageMediaAsset.Context));
        }
    }
}
