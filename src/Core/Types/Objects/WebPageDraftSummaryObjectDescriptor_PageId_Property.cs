/*
 * Binds the PageId string of a WebPageDraftSummary, readable and settable, and first in the
 * summary descriptor's property order.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_PageId_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_PageId_Property(IZTypeMap typeMap) : base(typeMap, "PageId", "pageId", typeof(string), null, new HashSet<string> { }, null, false)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).PageId;


    /// <summary>
    /// Unlike the nullable strings, the write goes through ZTypeDescriptor.RequireReference with
    /// the name "PageId", not an as-cast.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).PageId = ZTypeDescriptor.RequireReference<string>(val, "PageId");
}
}
