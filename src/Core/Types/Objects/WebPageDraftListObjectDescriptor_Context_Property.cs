/*
 * Binds the IZContext Context of a WebPageDraftList. It is ignored for input and output and
 * inherited, but settable through this descriptor.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftListObjectDescriptor_Context_Property : ZPropertyDescriptor
{
    public WebPageDraftListObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string> { }, null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsSettable = true;
        IsInherited = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftList ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftList)}")).Context;


    /// <summary>
    /// The write goes through ZTypeDescriptor.RequireReference typed as IZContext and named
    /// "Context", not an as-cast. A wrong type is therefore left to that helper instead of becoming
    /// null here.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftList ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftList)}")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
}
}
