/*
 * Exposes WebPageContent.PreviewImageFileVersionId, a string, through a ZPropertyDescriptor. The
 * constructor registers the names and type, and each accessor casts the target to WebPageContent
 * before using the property.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_PreviewImageFileVersionId_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_PreviewImageFileVersionId_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "PreviewImageFileVersionId", "previewImageFileVersionId", typeof(string), null, new HashSet<string>(new string[] {}), null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).PreviewImageFileVersionId;
    }

    /// <summary>
    /// Null or non-string values store null; no exception is raised for a value of the wrong type.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).PreviewImageFileVersionId = val as string;
    }
  }
}
