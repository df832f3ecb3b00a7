/*
 * A pattern as a list of short semitone intervals, which may be negative.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Patterns {
  public interface IIntervalPattern {
    List<short> SemitoneIntervals { get; }
  }
}
