/*
 * Exposes WebPageContent.Keywords, a List<string>, through a ZPropertyDescriptor. The constructor
 * registers the names, the list type and the options, and both accessors cast the target to
 * WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_Keywords_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Passes an option set holding "Full", while KeywordsArr passes an empty one.
    /// </summary>
    public WebPageContentObjectDescriptor_Keywords_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "Keywords", "keywords", typeof(System.Collections.Generic.List<string>), null, new HashSet<string>(new string[] { "Full"}), null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Keywords;
    }

    /// <summary>
    /// The list goes through RequireReference with the property name before it is stored; it is
    /// never cast with as.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Keywords = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "Keywords");
    }
  }
}
