/*
 * Reads the EventTags dictionary of a WebPageDraftList, marked ignored for input and output and
 * inherited. No setter is overridden.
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
public class WebPageDraftListObjectDescriptor_EventTags_Property : ZPropertyDescriptor
{
    public WebPageDraftListObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string> { }, null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }


    /// <summary>
    /// A non-list o throws NullReferenceException naming o's runtime type rather than
    /// InvalidCastException.
    /// </summary>
    public override object GetValue(object o) => (o as WebPageDraftList ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftList)}")).EventTags;
}
}
