/*
 * Exposes WebPageContent.KeywordsArr, a string, through a ZPropertyDescriptor. The constructor
 * registers the names and type, and both accessors cast the target to WebPageContent.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_KeywordsArr_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Here the Arr form gets the empty option set and Keywords gets "Full", the reverse of the
    /// AncestorsArr and Ancestors pair.
    /// </summary>
    public WebPageContentObjectDescriptor_KeywordsArr_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "KeywordsArr", "keywordsArr", typeof(string), null, new HashSet<string>(new string[] {}), null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).KeywordsArr;
    }

    /// <summary>
    /// The value passes through RequireReference&lt;string&gt; together with the property name.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).KeywordsArr = ZTypeDescriptor.RequireReference<string>(val, "KeywordsArr");
    }
  }
}
