/*
 * Binds the nullable uint SubmittedSequence of a WebPageDraftSummary, readable and settable.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_SubmittedSequence_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_SubmittedSequence_Property(IZTypeMap typeMap) : base(typeMap, "SubmittedSequence", "submittedSequence", typeof(uint?), null, new HashSet<string> { }, null, true)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).SubmittedSequence;


    /// <summary>
    /// Unlike EditSequence, a wrong type does not throw: as uint? on a boxed int such as 7 yields
    /// null, because as does no numeric conversion. Only a boxed uint, such as 7u, is kept.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).SubmittedSequence = (val as uint?);
}
}
