/*
 * Logging levels as bits, so several can be enabled at once.
 */
using System;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs.Scores {
  [Flags]
  public enum LoggingFlags {
    None = 0,
    Info = 1,
    Warning = 2,
    Error = 4,
    Exceptions = 8,
  }
}
