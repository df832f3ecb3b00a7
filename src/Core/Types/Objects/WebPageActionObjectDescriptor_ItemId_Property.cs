/*
 * Gives read access to a WebPageAction's ItemId string, with a null default, false as the last
 * base argument, and the descriptor flagged inherited and ignored for input and output.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_ItemId_Property(IZTypeMap typeMap): base(typeMap, "ItemId", "itemId", typeof(string), default(object), [], default(IApiAuthorize), false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).ItemId;
  }
}
}
