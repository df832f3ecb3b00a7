/*
 * Binds the int Total of a WebPageDraftList, with default 0, readable and settable.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftListObjectDescriptor_Total_Property : ZPropertyDescriptor
{
    public WebPageDraftListObjectDescriptor_Total_Property(IZTypeMap typeMap) : base(typeMap, "Total", "total", typeof(int), 0, new HashSet<string> { }, null, false)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftList ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftList)}")).Total;


    /// <summary>
    /// A null val is coalesced to default(int) and stored as 0. A boxed value of another numeric
    /// type, such as 5L, fails the unboxing cast with InvalidCastException.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftList ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftList)}")).Total = (int) (val ?? default(int));
}
}
