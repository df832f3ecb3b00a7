/*
 * Exposes WebPageContent.Drafts, a list of WebPageDraft, through a ZPropertyDescriptor. The
 * constructor registers the type and then sets ignore, child and delete options on the base class.
 * The accessors cast the target to WebPageContent and pass the list through RequireReference.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_Drafts_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Drafts_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "Drafts", "drafts", typeof(System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageDraft>), null, new HashSet<string>(new string[] {}), null, false)
    {
      // Both ignore flags are set here, as they are for Flags, Publications and Revisions.
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsSettable = true;
      // Records "Page" as the child property with Restrict as the delete behaviour. Publications
      // and Revisions use the same pair, while Relationships uses Cascade.
      this.ChildPropertyName = "Page";
      this.ChildDeleteBehavior = IZ.Core.Data.Attributes.ApiDeleteBehavior.Restrict;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Drafts;
    }

    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Drafts = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageDraft>>(val, "Drafts");
    }
  }
}
