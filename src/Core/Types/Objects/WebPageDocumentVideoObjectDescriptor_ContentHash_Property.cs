/*
 * Maps the ContentHash string of a WebPageDocumentVideo into the type map as
 * "ContentHash"/"contentHash". Reads and writes go straight to the property on the cast target.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDocumentVideoObjectDescriptor_ContentHash_Property : ZPropertyDescriptor
{
    public WebPageDocumentVideoObjectDescriptor_ContentHash_Property(IZTypeMap typeMap) : base(typeMap, "ContentHash", "contentHash", typeof(string), null, new HashSet<string> { }, null, true)
    {
        IsSettable = true;
    }


    /// <summary>
    /// If o is null, the o.GetType() call inside the throw expression raises the
    /// NullReferenceException itself, before the message is built.
    /// </summary>
    public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).ContentHash;


    /// <summary>
    /// The as-cast turns any non-string val, such as a boxed int, into null and stores that null
    /// instead of rejecting it.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).ContentHash = (val as string);
}
}
