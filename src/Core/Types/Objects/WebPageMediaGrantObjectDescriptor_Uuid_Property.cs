/*
 * Gives read-only access to the string Uuid member of a WebPageMediaGrant. The class has no
 * SetValue override, and IsSettable is left unset.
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
    public class WebPageMediaGrantObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The member is flagged as ignored for input and output and as inherited, which matches
        /// the asset's Uuid descriptor.
        /// </summary>
        public WebPageMediaGrantObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid" , 
        typeof(string), null, new HashSet<string>(), null, 
        false) {IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;}
        /// <summary>
        /// Returns the grant's Uuid typed as object.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).Uuid;
        }
    }
}
