/*
 * Exposes the IZLogger held in a WebPageDocumentVideo's Log as a read-only member, ignored for
 * input and output and flagged inherited.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using Veldetro.Core;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDocumentVideoObjectDescriptor_Log_Property : ZPropertyDescriptor
{
    public WebPageDocumentVideoObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string> { }, null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }


    /// <summary>
    /// Returns whatever logger instance the object holds, including null, with no copy or wrapping.
    /// </summary>
    public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).Log;
}
}
