/*
 * Exposes WebPageContent.BreadcrumbPathsArr, a string, through a ZPropertyDescriptor. The
 * constructor registers the names, the type and an option set holding "Full", and both accessors
 * cast the target to WebPageContent first.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_BreadcrumbPathsArr_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_BreadcrumbPathsArr_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "BreadcrumbPathsArr", "breadcrumbPathsArr", typeof(string), null, new HashSet<string>(new string[] { "Full"}), null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      // An object of another type throws NullReferenceException naming its type. A null object
      // also throws, because the message calls GetType on it.
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).BreadcrumbPathsArr;
    }

    /// <summary>
    /// Hands val to RequireReference&lt;string&gt; with the property name before storing it.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).BreadcrumbPathsArr = ZTypeDescriptor.RequireReference<string>(val, "BreadcrumbPathsArr");
    }
  }
}
