/*
 * Reads the IsHosted flag of a WebPageDocumentVideo, declared as bool with default false and
 * ignored for input and output.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDocumentVideoObjectDescriptor_IsHosted_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Unlike the other ignored members here, IsInherited is not set, and no setter is provided.
    /// </summary>
    public WebPageDocumentVideoObjectDescriptor_IsHosted_Property(IZTypeMap typeMap) : base(typeMap, "IsHosted", "isHosted", typeof(bool), false, new HashSet<string> { }, null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
    }


    /// <summary>
    /// The bool comes back boxed as object.
    /// </summary>
    public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).IsHosted;
}
}
