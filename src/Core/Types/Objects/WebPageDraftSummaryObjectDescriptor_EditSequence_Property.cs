/*
 * Binds the uint EditSequence of a WebPageDraftSummary, with default 0u, readable and settable.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_EditSequence_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_EditSequence_Property(IZTypeMap typeMap) : base(typeMap, "EditSequence", "editSequence", typeof(uint), 0u, new HashSet<string> { }, null, false)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).EditSequence;


    /// <summary>
    /// Null becomes 0u. Unboxing needs the exact type, so a boxed int such as 3 throws
    /// InvalidCastException instead of being widened to uint.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).EditSequence = (uint) (val ?? default(uint));
}
}
