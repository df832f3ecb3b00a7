/*
 * Practice domains; Played is an alias for Performance, while All has its own value.
 */
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Levels {
  public enum PracticeDomain {
    Performance,
    Reading,
    Aural,
    All,

    Played = Performance,
  }
}
