/*
 * Exposes the EventTags dictionary of a WebPageDocumentVideo as a read-only member that is ignored
 * for input and output and flagged inherited.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDocumentVideoObjectDescriptor_EventTags_Property : ZPropertyDescriptor
{
    public WebPageDocumentVideoObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string> { }, null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }


    /// <summary>
    /// The returned dictionary is the object's own instance, so a caller that edits it changes the
    /// video's tags.
    /// </summary>
    public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).EventTags;
}
}
