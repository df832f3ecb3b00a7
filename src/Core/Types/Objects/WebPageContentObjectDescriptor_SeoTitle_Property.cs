/*
 * Exposes WebPageContent.SeoTitle, a string, through a ZPropertyDescriptor. The constructor
 * registers the names and type, and both accessors cast the target to WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_SeoTitle_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_SeoTitle_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "SeoTitle", "seoTitle", typeof(string), null, new HashSet<string>(new string[] {}), null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).SeoTitle;
    }

    /// <summary>
    /// A val that is not a string is stored as null and no exception is raised.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).SeoTitle = val as string;
    }
  }
}
