/*
 * Exposes WebPageContent.Subtitle, a string, through a ZPropertyDescriptor. The constructor
 * registers the names and type, and the accessors cast the target to WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_Subtitle_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Subtitle_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "Subtitle", "subtitle", typeof(string), null, new HashSet<string>(new string[] {}), null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Subtitle;
    }

    /// <summary>
    /// Null or a non-string val, such as a boxed number, leaves Subtitle null through the as cast.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Subtitle = val as string;
    }
  }
}
