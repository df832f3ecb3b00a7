/*
 * Exposes the played notes kept apart as extra notes, as a mutable list.
 */
using System.Collections.Generic;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Grading.Graded {
  public interface IHaveExtraNotes {
    List<PlayedNote> ExtraNotes { get; }
  }
}
