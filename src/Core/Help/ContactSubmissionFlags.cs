/*
 * Bit flags on a contact submission: test traffic, and whether email was sent.
 */
using System;

namespace Veldetro.Core.Help {
  [Flags]
  public enum ContactSubmissionFlags {
    None = 0,
    TestTraffic = 1 << 0,
    EmailSent = 1 << 1,
  }
}
