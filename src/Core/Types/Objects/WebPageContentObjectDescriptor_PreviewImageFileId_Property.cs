/*
 * Exposes WebPageContent.PreviewImageFileId, a string, through a ZPropertyDescriptor. The
 * constructor registers the names and type, and the accessors read or write the property once the
 * target is cast to WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_PreviewImageFileId_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_PreviewImageFileId_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "PreviewImageFileId", "previewImageFileId", typeof(string), null, new HashSet<string>(new string[] {}), null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).PreviewImageFileId;
    }

    /// <summary>
    /// A val that is not a string, for example a boxed number, is stored as null through the as
    /// cast.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).PreviewImageFileId = val as string;
    }
  }
}
