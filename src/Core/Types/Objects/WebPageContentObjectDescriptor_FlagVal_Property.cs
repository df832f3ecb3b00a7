/*
 * Exposes WebPageContent.FlagVal, a uint, through a ZPropertyDescriptor. The constructor gives the
 * base class a default of 0U, and the setter falls back to that same value.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_FlagVal_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// The 0U default here matches the 0U that SetValue substitutes for null; keep the two values
    /// the same.
    /// </summary>
    public WebPageContentObjectDescriptor_FlagVal_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "FlagVal", "flagVal", typeof(uint), 0U, new HashSet<string>(new string[] {}), null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).FlagVal;
    }

    /// <summary>
    /// Unboxing needs a boxed uint. A boxed 5U stores 5, a boxed int 5 throws InvalidCastException,
    /// and null stores 0.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).FlagVal = (uint)(val ?? 0U);
    }
  }
}
