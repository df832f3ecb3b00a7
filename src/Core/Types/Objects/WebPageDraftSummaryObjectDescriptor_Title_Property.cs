/*
 * Binds the Title string of a WebPageDraftSummary, readable and settable through the type map.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_Title_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), null, new HashSet<string> { }, null, false)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).Title;


    /// <summary>
    /// The write uses ZTypeDescriptor.RequireReference with the name "Title". A wrong-typed val
    /// therefore reaches that helper, whereas the nullable string properties would store null.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).Title = ZTypeDescriptor.RequireReference<string>(val, "Title");
}
}
