/*
 * Exposes WebPageContent.Description, a string, through a ZPropertyDescriptor. It has the same
 * constructor setup and target cast as the other string descriptors that pass true as the last
 * base argument.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_Description_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Description_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "Description", "description", typeof(string), null, new HashSet<string>(new string[] {}), null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Description;
    }

    /// <summary>
    /// Any val that is not a string, including null, is stored as null and is not rejected.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).Description = val as string;
    }
  }
}
