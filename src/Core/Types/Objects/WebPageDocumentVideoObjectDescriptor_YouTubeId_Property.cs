/*
 * Binds the YouTubeId string of a WebPageDocumentVideo, readable and settable through the type
 * map.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
public class WebPageDocumentVideoObjectDescriptor_YouTubeId_Property : ZPropertyDescriptor
{
    public WebPageDocumentVideoObjectDescriptor_YouTubeId_Property(IZTypeMap typeMap) : base(typeMap, "YouTubeId", "youTubeId", typeof(string), null, new HashSet<string> { }, null, true)
    {
        IsSettable = true;
    }


    public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).YouTubeId;


    /// <summary>
    /// The id is stored without any format check. A val of any other type, such as a boxed long,
    /// silently becomes null through the as-cast.
    /// </summary>
    public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(WebPageDocumentVideo)}")).YouTubeId = (val as string);
}
}
