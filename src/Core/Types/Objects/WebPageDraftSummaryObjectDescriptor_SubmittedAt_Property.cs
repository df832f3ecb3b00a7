/*
 * Binds the nullable DateTime SubmittedAt of a WebPageDraftSummary, readable and settable through
 * the type map.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_SubmittedAt_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_SubmittedAt_Property(IZTypeMap typeMap) : base(typeMap, "SubmittedAt", "submittedAt", typeof(DateTime?), null, new HashSet<string> { }, null, true)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).SubmittedAt;


    /// <summary>
    /// The as-cast keeps a boxed DateTime as is and turns null into no value. A date given as text,
    /// such as an ISO string, also becomes null, since nothing parses it.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).SubmittedAt = (val as DateTime?);
}
}
