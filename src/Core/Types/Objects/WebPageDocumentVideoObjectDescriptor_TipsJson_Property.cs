/*
 * Binds the TipsJson string of a WebPageDocumentVideo, readable and settable through the type map.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDocumentVideoObjectDescriptor_TipsJson_Property : ZPropertyDescriptor
{
    public WebPageDocumentVideoObjectDescriptor_TipsJson_Property(IZTypeMap typeMap) : base(typeMap, "TipsJson", "tipsJson", typeof(string), null, new HashSet<string> { }, null, true)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).TipsJson;


    /// <summary>
    /// The text is stored as given; nothing here parses or checks it as JSON. A non-string val is
    /// reduced to null by the as-cast.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).TipsJson = (val as string);
}
}
