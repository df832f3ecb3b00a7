/*
 * Binds the bool PageIsPublished of a WebPageDraftSummary, with default false, readable and
 * settable.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_PageIsPublished_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_PageIsPublished_Property(IZTypeMap typeMap) : base(typeMap, "PageIsPublished", "pageIsPublished", typeof(bool), false, new HashSet<string> { }, null, false)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).PageIsPublished;


    /// <summary>
    /// Null is coalesced to default(bool), so clearing the value stores false. A non-bool boxed
    /// value, such as the string "true", throws InvalidCastException rather than being parsed.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).PageIsPublished = (bool) (val ?? default(bool));
}
}
