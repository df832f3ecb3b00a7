/*
 * Maps a WebPageAction's ActionType, of type WebPageActionType, to a settable property whose
 * declared default passed to the base is null.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_ActionType_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_ActionType_Property(IZTypeMap typeMap): base(typeMap, "ActionType", "actionType", typeof(Veldetro.Core.WebPages.WebPageActionType), default(object), [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).ActionType;
  }
  /// <summary>
  /// A null val is stored as WebPageActionType.Unknown, which differs from the null default given
  /// to the base constructor. Other values are unboxed straight to the enum.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).ActionType = (Veldetro.Core.WebPages.WebPageActionType)(val ?? Veldetro.Core.WebPages.WebPageActionType.Unknown);
  }
}
}
