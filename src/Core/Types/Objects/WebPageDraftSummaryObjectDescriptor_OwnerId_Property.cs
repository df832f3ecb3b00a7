/*
 * Binds the OwnerId string of a WebPageDraftSummary, readable and settable, with no nullable
 * marker, unlike CurrentRevisionId.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDraftSummaryObjectDescriptor_OwnerId_Property : ZPropertyDescriptor
{
    public WebPageDraftSummaryObjectDescriptor_OwnerId_Property(IZTypeMap typeMap) : base(typeMap, "OwnerId", "ownerId", typeof(string), null, new HashSet<string> { }, null, false)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).OwnerId;


    /// <summary>
    /// The write uses ZTypeDescriptor.RequireReference with the name "OwnerId", so a bad val is
    /// handled by that helper rather than nulled by an as-cast.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDraftSummary ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDraftSummary)}")).OwnerId = ZTypeDescriptor.RequireReference<string>(val, "OwnerId");
}
}
