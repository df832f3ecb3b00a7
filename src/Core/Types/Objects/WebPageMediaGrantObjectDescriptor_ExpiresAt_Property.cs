/*
 * Exposes the non-nullable DateTime ExpiresAt member of a WebPageMediaGrant, so it can be read and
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

    //Property: DateTime : [non-nullable(0)] 
    public class WebPageMediaGrantObjectDescriptor_ExpiresAt_Property : ZPropertyDescriptor
    {
        public WebPageMediaGrantObjectDescriptor_ExpiresAt_Property(IZTypeMap typeMap) : base(typeMap, "ExpiresAt", "expiresAt" , 
        typeof(System.DateTime), null, new HashSet<string>(), null, 
        false) {IsSettable = true;}
        /// <summary>
        /// The DateTime is returned boxed, so a successful call never returns null.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).ExpiresAt;
        }

        /// <summary>
        /// A null val becomes default(DateTime), which is DateTime.MinValue. A non-null val must be
        /// a boxed DateTime, because unboxing a string or any other type throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).ExpiresAt = (System.DateTime)(val ?? default(System.DateTime));
        }
    }
}
