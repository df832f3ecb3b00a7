/*
 * Exposes WebPageContent.PublishedAt, a nullable DateTime, through a ZPropertyDescriptor. The
 * accessors cast the target to WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_PublishedAt_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_PublishedAt_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "PublishedAt", "publishedAt", typeof(System.Nullable<System.DateTime>), null, new HashSet<string>(new string[] {}), null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      // A PublishedAt with no value boxes to null, so callers get null and not an empty Nullable.
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).PublishedAt;
    }

    /// <summary>
    /// A boxed DateTime is stored as a value. Null, or any other type such as a date string, is
    /// stored as no value instead of throwing.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).PublishedAt = val as System.Nullable<System.DateTime>;
    }
  }
}
