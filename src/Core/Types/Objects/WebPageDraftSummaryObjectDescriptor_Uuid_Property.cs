/*
 * Reads the Uuid string of a WebPageDraftSummary, flagged ignored for input and output and
 * inherited, with no setter.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_Uuid_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string> { }, null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }


    /// <summary>
    /// A null o fails at o.GetType() inside the throw expression, giving a bare
    /// NullReferenceException.
    /// </summary>
    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).Uuid;
}
}
