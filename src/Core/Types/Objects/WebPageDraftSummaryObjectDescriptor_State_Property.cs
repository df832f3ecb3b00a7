/*
 * Binds the WebPageDraftState State of a WebPageDraftSummary, readable and settable. The enum
 * itself is registered by WebPageDraftStateObjectDescriptor.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.Types;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_State_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_State_Property(IZTypeMap typeMap) : base(typeMap, "State", "state", typeof(WebPageDraftState), null, new HashSet<string> { }, null, false)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).State;


    /// <summary>
    /// Null is coalesced to WebPageDraftState.Unknown and then unboxed. A name string such as
    /// "Unknown" is not parsed and throws InvalidCastException at the cast.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).State = (WebPageDraftState) (val ?? WebPageDraftState.Unknown);
}
}
