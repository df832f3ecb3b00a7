/*
 * Exposes the long UploadContentLength member of a WebPageMediaGrant, so it can be read and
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

    //Property: long : [non-nullable(0)] 
    public class WebPageMediaGrantObjectDescriptor_UploadContentLength_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A boxed 0L is passed as the fifth base argument, which matches the long type, where most
        /// descriptors here pass null.
        /// </summary>
        public WebPageMediaGrantObjectDescriptor_UploadContentLength_Property(IZTypeMap typeMap) : base(typeMap, "UploadContentLength", "uploadContentLength" , 
        typeof(long), 0L, new HashSet<string>(), null, 
        false) {IsSettable = true;}
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).UploadContentLength;
        }

        /// <summary>
        /// A null val becomes 0. Otherwise val must be exactly a boxed long: a boxed long 5 stores
        /// 5, while a boxed int 5 throws InvalidCastException on unboxing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).UploadContentLength = (long)(val ?? default(long));
        }
    }
}
