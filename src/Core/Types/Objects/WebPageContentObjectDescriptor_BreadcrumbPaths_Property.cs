/*
 * Exposes WebPageContent.BreadcrumbPaths, a List<string>, through a ZPropertyDescriptor. GetValue
 * casts the target, while SetValue writes the property through reflection.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_BreadcrumbPaths_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_BreadcrumbPaths_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "BreadcrumbPaths", "breadcrumbPaths", typeof(System.Collections.Generic.List<string>), null, new HashSet<string>(new string[] {}), null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).BreadcrumbPaths;
    }

    public override void SetValue(object o, object val)
    {
      // No cast is done here, so reflection raises its own errors. A target that is not a
      // WebPageContent gives TargetException, and a val of the wrong type gives ArgumentException.
      // The property is also looked up again on every call.
      typeof(Veldetro.Core.WebPages.WebPageContent).GetProperty("BreadcrumbPaths").SetValue(o, val);
    }
  }
}
