/*
 * Exposes the string UploadMethod member of a WebPageMediaGrant, so it can be read and written
 * through untyped calls on the type map.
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
    public class WebPageMediaGrantObjectDescriptor_UploadMethod_Property : ZPropertyDescriptor
    {
        public WebPageMediaGrantObjectDescriptor_UploadMethod_Property(IZTypeMap typeMap) : base(typeMap, "UploadMethod", "uploadMethod" , 
        typeof(string), null, new HashSet<string>(), null, 
        false) {IsSettable = true;}
        /// <summary>
        /// If o is not a WebPageMediaGrant, a NullReferenceException is thrown whose message names
        /// o's runtime type.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).UploadMethod;
        }

        /// <summary>
        /// Passes val and the name "UploadMethod", taken with nameof, to
        /// ZTypeDescriptor.RequireReference, typed for string, and assigns the result instead of
        /// using an as cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMediaGrant")).UploadMethod = ZTypeDescriptor.RequireReference<string>(val, nameof(global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant.UploadMethod));
        }
    }
}
