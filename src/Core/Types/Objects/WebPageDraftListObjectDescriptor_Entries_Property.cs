/*
 * Binds the Entries list of WebPageDraftSummary items on a WebPageDraftList, so it can be read and
 * set through the type map.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftListObjectDescriptor_Entries_Property : ZPropertyDescriptor
{
    /// <summary>
    /// The constructor passes a set holding one null element, where every other property descriptor
    /// here passes an empty set.
    /// </summary>
    public WebPageDraftListObjectDescriptor_Entries_Property(IZTypeMap typeMap) : base(typeMap, "Entries", "entries", typeof(List<WebPageDraftSummary>), null, new HashSet<string> { null }, null, false)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftList ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftList)}")).Entries;


    /// <summary>
    /// Writes use ZTypeDescriptor.RequireReference typed as List&lt;WebPageDraftSummary&gt;, not
    /// the as-cast the nullable string properties use.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftList ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftList)}")).Entries = ZTypeDescriptor.RequireReference<List<WebPageDraftSummary>>(val, "Entries");
}
}
