/*
 * Reads the EventProperties dictionary of a WebPageDocumentVideo for the type map, marking it
 * ignored for input and output and inherited.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDocumentVideoObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
{
    public WebPageDocumentVideoObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string> { }, null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }


    /// <summary>
    /// Only GetValue is overridden and IsSettable is left unset, so this descriptor gives no write
    /// path of its own.
    /// </summary>
    public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).EventProperties;
}
}
