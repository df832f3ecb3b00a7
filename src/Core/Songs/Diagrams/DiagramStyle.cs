/*
 * Diagram style flags on a ulong; Default equals None, which is zero.
 */
using System;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Songs.Diagrams {
  [Flags]
  public enum DiagramStyle : ulong {
    None = 0,
    Default = None,
    Piano = 1,
    Guitar = 2,
  }
}
