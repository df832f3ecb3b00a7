/*
 * Exposes WebPageContent.ContentHash, a string, through a ZPropertyDescriptor. The constructor
 * registers the names, the type and an option set holding "Full", and both accessors cast the
 * target to WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_ContentHash_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_ContentHash_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "ContentHash", "contentHash", typeof(string), null, new HashSet<string>(new string[] { "Full"}), null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).ContentHash;
    }

    /// <summary>
    /// Unlike the plain string descriptors such as Description, the value goes through
    /// RequireReference&lt;string&gt; instead of an as cast.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).ContentHash = ZTypeDescriptor.RequireReference<string>(val, "ContentHash");
    }
  }
}
