/*
 * Exposes WebPageContent.SchemaJson, a string, through a ZPropertyDescriptor. The accessors cast
 * the target to WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_SchemaJson_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Combines an option set holding "Full" with true as the last argument; ContentHash has the
    /// same set but passes false.
    /// </summary>
    public WebPageContentObjectDescriptor_SchemaJson_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "SchemaJson", "schemaJson", typeof(string), null, new HashSet<string>(new string[] { "Full"}), null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).SchemaJson;
    }

    /// <summary>
    /// The as cast stores null for null or non-string values.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).SchemaJson = val as string;
    }
  }
}
