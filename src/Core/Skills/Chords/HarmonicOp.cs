/*
 * Operation kinds add, subtract and alter, fixed at 0 to 2.
 */
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Chords {
  public enum HarmonicOp {
    Add = 0,
    Subtract = 1,
    Alter = 2,
  }
}
