/*
 * Fingering pattern that maps a note to a pair of optional ints and supports equality.
 */
using System;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Techniques {
  public interface IFingeringPattern : IEquatable<IFingeringPattern> {
    Tuple<int?, int?> ForNote(IFingerableNote note);
  }
}
