/*
 * Binds the nullable DateTime UpdatedAt of a WebPageDraftSummary, readable and settable.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_UpdatedAt_Property(IZTypeMap typeMap) : base(typeMap, "UpdatedAt", "updatedAt", typeof(DateTime?), null, new HashSet<string> { }, null, true)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).UpdatedAt;


    /// <summary>
    /// A boxed DateTime is stored, while null or any other type, for example a DateTimeOffset or a
    /// string, ends up as null through the as-cast.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).UpdatedAt = (val as DateTime?);
}
}
