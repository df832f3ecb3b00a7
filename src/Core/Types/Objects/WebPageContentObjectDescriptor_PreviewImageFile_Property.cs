/*
 * Exposes WebPageContent.PreviewImageFile, a DataFile, through a ZPropertyDescriptor. The
 * constructor registers the names and type, and both accessors cast the target to WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_PreviewImageFile_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// The option set holds one null entry, so it is not empty, unlike the empty sets passed by
    /// most of these descriptors.
    /// </summary>
    public WebPageContentObjectDescriptor_PreviewImageFile_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "PreviewImageFile", "previewImageFile", typeof(Veldetro.Core.Files.DataFile), null, new HashSet<string>(new string[] { null}), null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).PreviewImageFile;
    }

    /// <summary>
    /// Any val that is not a DataFile, including null, is stored as null.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).PreviewImageFile = val as Veldetro.Core.Files.DataFile;
    }
  }
}
