/*
 * Gives read-only access to the string KeyId member of a WebPageMediaAsset. The class has no
 * SetValue override, and IsSettable is left unset.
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
    public class WebPageMediaAssetObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The member is flagged as ignored for input and output and as inherited. The last base
        /// argument is true, where ItemId passes false.
        /// </summary>
        public WebPageMediaAssetObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId" , 
        typeof(string), null, new HashSet<string>(), null, 
        true) {IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;}
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageMediaAsset ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaAsset")).KeyId;
        }
    }
}
