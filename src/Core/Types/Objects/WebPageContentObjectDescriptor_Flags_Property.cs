/*
 * Exposes WebPageContent.Flags, of type WebPageContentFlags, through a ZPropertyDescriptor. The
 * descriptor is marked ignored for both input and output, but it still reads and writes the
 * property on a cast WebPageContent target.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_Flags_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Flags_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "Flags", "flags", typeof(Veldetro.Core.WebPages.WebPageContentFlags), null, new HashSet<string>(new string[] {}), null, false)
    {
      // Both ignore flags are set, the same as for Drafts, Publications and Revisions.
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Flags;
    }

    /// <summary>
    /// A null val stores WebPageContentFlags.None. Any other value is unboxed by the enum cast.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Flags = (Veldetro.Core.WebPages.WebPageContentFlags)(val ?? Veldetro.Core.WebPages.WebPageContentFlags.None);
    }
  }
}
