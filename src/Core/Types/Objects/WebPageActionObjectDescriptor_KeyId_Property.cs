/*
 * Reads a WebPageAction's KeyId string. The descriptor has no setter override, is flagged
 * inherited and ignored for input and output, and, unlike ItemId, passes true as its last base
 * argument.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_KeyId_Property(IZTypeMap typeMap): base(typeMap, "KeyId", "keyId", typeof(string), default(object), [], default(IApiAuthorize), true) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).KeyId;
  }
}
}
