/*
 * Exposes WebPageContent.PublicationSequence, a uint, through a ZPropertyDescriptor. A default of
 * 0U is given to the base class, and the setter uses the same value for null.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
  public class WebPageContentObjectDescriptor_PublicationSequence_Property
   : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// The 0U default here matches the null fallback in SetValue; keep the two values the same.
    /// </summary>
    public WebPageContentObjectDescriptor_PublicationSequence_Property(IZ.Core.Api.IZTypeMap typeMap)
      : base (typeMap, "PublicationSequence", "publicationSequence", typeof(uint), 0U, new HashSet<string>(new string[] {}), null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).PublicationSequence;
    }

    /// <summary>
    /// Only a boxed uint unboxes. A boxed 3U stores 3, a boxed long 3 throws InvalidCastException,
    /// and null stores 0.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageContent")).PublicationSequence = (uint)(val ?? 0U);
    }
  }
}
