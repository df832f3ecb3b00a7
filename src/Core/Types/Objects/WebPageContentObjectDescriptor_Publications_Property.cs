/*
 * Exposes WebPageContent.Publications, a list of WebPagePublication, through a
 * ZPropertyDescriptor. The constructor registers the type and sets ignore, child and delete
 * options on the base class. The accessors cast the target and pass the list through
 * RequireReference.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_Publications_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Publications_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "Publications", "publications", typeof(System.Collections.Generic.List<Veldetro.Core.WebPages.WebPagePublication>), null, new HashSet<string>(new string[] {}), null, false)
    {
      // Input and output are both ignored, as they are for Drafts and Revisions.
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsSettable = true;
      // Records "Page" as the child property with Restrict as the delete behaviour, the same pair
      // used for Drafts and Revisions; Relationships uses Cascade here.
      this.ChildPropertyName = "Page";
      this.ChildDeleteBehavior = IZ.Core.Data.Attributes.ApiDeleteBehavior.Restrict;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Publications;
    }

    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Publications = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.WebPages.WebPagePublication>>(val, "Publications");
    }
  }
}
