/*
 * Exposes WebPageContent.Ancestors, a List<string>, through a ZPropertyDescriptor. The constructor
 * registers the names and list type with the base class, and GetValue and SetValue cast an untyped
 * target to WebPageContent before reading or writing the list.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_Ancestors_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Passes an empty option set, where AncestorsArr passes one holding "Full".
    /// </summary>
    public WebPageContentObjectDescriptor_Ancestors_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "Ancestors", "ancestors", typeof(System.Collections.Generic.List<string>), null, new HashSet<string>(new string[] {}), null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Ancestors;
    }

    /// <summary>
    /// The value goes through ZTypeDescriptor.RequireReference along with the property name, so any
    /// checking of val happens in that call and not here.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Ancestors = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "Ancestors");
    }
  }
}
