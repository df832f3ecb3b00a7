/*
 * Exposes the EventProperties dictionary of a WebPageDraftList as a read-only member that is
 * ignored for input and output and flagged inherited.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.Types;
using Veldetro.Core.Types.Objects;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftListObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
{
    public WebPageDraftListObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string> { }, null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }


    /// <summary>
    /// Hands back the list's own dictionary instance, so edits by the caller land on the
    /// WebPageDraftList.
    /// </summary>
    public override object GetValue(object o) => (o as WebPageDraftList ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftList)}")).EventProperties;
}
}
