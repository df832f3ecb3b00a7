/*
 * Exposes WebPageContent.Revisions, a list of WebPageRevision, through a ZPropertyDescriptor. The
 * constructor registers the type and then sets ignore, child and delete options on the base class.
 * The accessors cast the target to WebPageContent and pass values through RequireReference.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_Revisions_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Revisions_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "Revisions", "revisions", typeof(System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageRevision>), null, new HashSet<string>(new string[] {}), null, false)
    {
      // Both ignore flags are set, the same as for Drafts, Flags and Publications.
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsSettable = true;
      // Records "Page" as the child property with Restrict as the delete behaviour, the same pair
      // as Drafts and Publications and not the Cascade used by Relationships.
      this.ChildPropertyName = "Page";
      this.ChildDeleteBehavior = IZ.Core.Data.Attributes.ApiDeleteBehavior.Restrict;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Revisions;
    }

    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Revisions = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageRevision>>(val, "Revisions");
    }
  }
}
