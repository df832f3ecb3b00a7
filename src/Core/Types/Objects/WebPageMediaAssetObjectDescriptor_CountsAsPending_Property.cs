/*
 * Gives read-only access to the bool CountsAsPending member of a WebPageMediaAsset. The class has
 * no SetValue override, and the constructor leaves IsSettable unset.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{

    //Property: Boolean : [non-nullable(0)] 
    public class WebPageMediaAssetObjectDescriptor_CountsAsPending_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A boxed false is passed as the fifth base argument, where most descriptors here pass
        /// null. The member is ignored for input and output.
        /// </summary>
        public WebPageMediaAssetObjectDescriptor_CountsAsPending_Property(IZTypeMap typeMap) : base(typeMap, "CountsAsPending", "countsAsPending" , 
        typeof(bool), false, new HashSet<string>(), null, 
        false) {IsInputIgnored = true; IsOutputIgnored = true;}
        /// <summary>
        /// The bool is returned boxed as an object.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).CountsAsPending;
        }
    }
}
