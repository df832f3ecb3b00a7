/*
 * Exposes WebPageContent.Relationships, a list of WebPageRelated, through a ZPropertyDescriptor.
 * The constructor registers the type, an option set holding one null entry, and child and delete
 * options. The accessors cast the target and pass the list through RequireReference.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_Relationships_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Relationships_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "Relationships", "relationships", typeof(System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageRelated>), null, new HashSet<string>(new string[] { null}), null, false)
    {
      // No ignore flags are set, unlike Drafts, Publications and Revisions, so the base class's
      // input and output settings stay in place.
      this.IsSettable = true;
      this.ChildPropertyName = "Page";
      // Cascade is used here, where the other child lists with "Page" as their child property use
      // Restrict.
      this.ChildDeleteBehavior = IZ.Core.Data.Attributes.ApiDeleteBehavior.Cascade;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Relationships;
    }

    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Relationships = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageRelated>>(val, "Relationships");
    }
  }
}
