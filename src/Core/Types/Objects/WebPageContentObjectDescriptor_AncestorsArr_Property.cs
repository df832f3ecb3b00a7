/*
 * Exposes WebPageContent.AncestorsArr through a ZPropertyDescriptor so code holding only an object
 * can read and write it. The constructor registers both spellings of the name and the string type,
 * and each accessor casts its target to WebPageContent before it touches the property.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_AncestorsArr_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// The option set passed here holds "Full", while the Ancestors descriptor passes an empty set.
    /// </summary>
    public WebPageContentObjectDescriptor_AncestorsArr_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "AncestorsArr", "ancestorsArr", typeof(string), null, new HashSet<string>(new string[] { "Full"}), null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      // A target of any other type throws with that type's name in the message; a null target also
      // throws, from the GetType call inside the message.
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).AncestorsArr;
    }

    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).AncestorsArr = ZTypeDescriptor.RequireReference<string>(val, "AncestorsArr");
    }
  }
}
