/*
 * Exposes WebPageContent.CurrentRevisionId, a string, through a ZPropertyDescriptor. The
 * constructor registers its names and type, and the accessors cast the target to WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_CurrentRevisionId_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_CurrentRevisionId_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "CurrentRevisionId", "currentRevisionId", typeof(string), null, new HashSet<string>(new string[] {}), null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).CurrentRevisionId;
    }

    /// <summary>
    /// Uses as instead of RequireReference, so a null or non-string val quietly stores null. For
    /// example, a boxed 42 leaves the property null.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).CurrentRevisionId = val as string;
    }
  }
}
