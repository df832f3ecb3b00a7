/*
 * Exposes WebPageContent.Image, a DataFileContent, through a ZPropertyDescriptor. The accessors
 * cast the target to WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_Image_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Image_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "Image", "image", typeof(Veldetro.Core.Files.DataFileContent), null, new HashSet<string>(new string[] {}), null, true)
    {
      // Only IsOutputIgnored is set, so unlike Flags the input side keeps the base class's
      // setting.
      this.IsOutputIgnored = true;
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Image;
    }

    /// <summary>
    /// A null val, or a value that is not a DataFileContent, is stored as null through the as cast.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Image = val as Veldetro.Core.Files.DataFileContent;
    }
  }
}
