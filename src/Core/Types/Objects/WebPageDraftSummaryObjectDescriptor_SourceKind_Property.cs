/*
 * Binds the WebPageRevisionSource SourceKind of a WebPageDraftSummary, readable and settable
 * through the type map.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_SourceKind_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_SourceKind_Property(IZTypeMap typeMap) : base(typeMap, "SourceKind", "sourceKind", typeof(WebPageRevisionSource), null, new HashSet<string> { }, null, false)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).SourceKind;


    /// <summary>
    /// A null val is replaced by WebPageRevisionSource.Unknown before the cast, so clearing the
    /// field stores Unknown even though the base default argument here is null. A string such as
    /// "Unknown" is not parsed and fails the cast.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).SourceKind = (WebPageRevisionSource) (val ?? WebPageRevisionSource.Unknown);
}
}
