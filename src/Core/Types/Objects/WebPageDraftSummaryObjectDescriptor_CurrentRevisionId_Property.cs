/*
 * Binds the nullable CurrentRevisionId string of a WebPageDraftSummary, readable and settable
 * through the type map.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_CurrentRevisionId_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_CurrentRevisionId_Property(IZTypeMap typeMap) : base(typeMap, "CurrentRevisionId", "currentRevisionId", typeof(string), null, new HashSet<string> { }, null, true)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).CurrentRevisionId;


    /// <summary>
    /// The as-cast keeps a null val as null, which clears the id. Any non-string val, such as a
    /// boxed Guid, is stored as null as well, not converted to text.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).CurrentRevisionId = (val as string);
}
}
