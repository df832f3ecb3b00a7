/*
 * Recorded note stream from one device: enumerable and indexable played notes, start and stop
 * control, clocks, the notes currently pressed, and press and release events. CurrentTime, RawTime
 * and OffsetTime are decimals, and OffsetTime and TempoMultiplier can be set.
 */
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Observability;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using IZ.Core.Utils;

namespace Veldetro.Core.Recording {
  public interface IRecordingStream : IEnumerable<PlayedNote>, IMicroTimeDuration, IHaveContext, IGetLogged, IActivate, System.IDisposable {
    string DeviceName { get; }
    PlayedNote this[int index] { get; }
    void StartRecording(bool reset = false);
    void StopRecording();
    decimal CurrentTime { get; }
    decimal RawTime { get; }
    decimal OffsetTime { get; set; }
    decimal TempoMultiplier { get; set; }
    List<PlayedNote> PressedNotes { get; }
    event System.EventHandler<PlayedNote> OnNotePressed;
    event System.EventHandler<PlayedNote> OnNoteReleased;
    void ShowVirtualKeys(bool waitForMe, params NotePitch[] pitches);
  }
}
