/*
 * Exposes WebPageContent.ModifiedAt, a DateTime, through a ZPropertyDescriptor. It follows the
 * same pattern as CreatedAt, including how the setter handles null.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_ModifiedAt_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_ModifiedAt_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "ModifiedAt", "modifiedAt", typeof(System.DateTime), null, new HashSet<string>(new string[] {}), null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).ModifiedAt;
    }

    /// <summary>
    /// A null val becomes DateTime.MinValue through default(DateTime). A boxed value that is not a
    /// DateTime throws InvalidCastException when unboxed.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).ModifiedAt = (System.DateTime)(val ?? default(DateTime));
    }
  }
}
