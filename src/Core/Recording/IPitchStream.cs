/*
 * Exposes only the current pitch, as a double.
 */
using IZ.Core.Contexts;
using IZ.Core.Observability;
using IZ.Core.Utils;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Recording {
  public interface IPitchStream {
    double CurrentPitch { get; }
  }
}
