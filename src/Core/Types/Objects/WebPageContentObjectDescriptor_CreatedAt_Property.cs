/*
 * Exposes WebPageContent.CreatedAt, a DateTime, through a ZPropertyDescriptor. Its getter and
 * setter cast the target to WebPageContent; the setter unboxes the incoming value.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_CreatedAt_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_CreatedAt_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), null, new HashSet<string>(new string[] {}), null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).CreatedAt;
    }

    /// <summary>
    /// A null val stores default(DateTime), 0001-01-01 00:00:00. Any boxed type other than DateTime
    /// fails the unboxing cast with InvalidCastException; a date string is one example.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).CreatedAt = (System.DateTime)(val ?? default(DateTime));
    }
  }
}
