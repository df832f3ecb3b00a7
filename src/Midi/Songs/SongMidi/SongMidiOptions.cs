using System;

namespace Veldetro.Midi.Songs.SongMidi;

/// \brief Options to control music rendering into MIDI \ingroup vSongMidi
public class SongMidiOptions {
    public bool IncludeGraceNotes { get; set; } = false;
    
    /// \brief How many parts a quarter note is being subdivided into in the song's beat numbers. A beat that does
    /// not map onto a whole number of MIDI ticks cannot be placed.
    public long Divisions { get; set; }
    
    /// \brief The MIDI tick resolution per quarter note that beats are converted into.
    public int TicksPerQuarterNote { get; set; }
    
    /// <summary>
    /// Converts a beat in divisions per quarter note to ticks, e.g. beat 3 at 2 divisions and 480
    /// ticks per quarter is 3*480/2 = 720 ticks.
    /// </summary>
    public long ToTicks(long beat) {
        if (Divisions <= 0)
            throw new InvalidOperationException($"[MIDI] beat {beat} cannot be placed: {Divisions} divisions per quarter note");
        if (TicksPerQuarterNote <= 0)
            throw new InvalidOperationException($"[MIDI] beat {beat} cannot be placed: no ticks per quarter note");
        var num = beat * TicksPerQuarterNote;
        // A remainder means the beat falls between ticks; refusing keeps later notes from drifting
        // earlier.
        if (num % Divisions != 0)
            throw new InvalidOperationException($"[MIDI] beat {beat} is {(double)num / Divisions} ticks at " 
                                                + $"{TicksPerQuarterNote} ticks per quarter note over {Divisions} divisions: " 
                                                + "not a whole tick, and truncating it would move every later note earlier.");
        return num / Divisions;
    }
}
