/*
 * Binds the Context of a WebPageDocumentVideo as an IZContext property. It is flagged
 * input-ignored, output-ignored and inherited, yet still settable, so only direct SetValue calls
 * change it.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using Veldetro.Core;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDocumentVideoObjectDescriptor_Context_Property : ZPropertyDescriptor
{
    public WebPageDocumentVideoObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string> { }, null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsSettable = true;
        IsInherited = true;
    }


    public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).Context;


    /// <summary>
    /// Unlike the string properties, the value is passed through ZTypeDescriptor.RequireReference
    /// with the name "Context" rather than an as-cast.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
}
}
