using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// A chord symbol over the music. The chord is stored as its packed number in Val1 (root) and
/// Val2 (bass).
/// </summary>
public class HarmonySpan : ScorePartSpan, IHarmony
{
    private Chord _root;
    private Chord _bass;

    [NotMapped]
    public Chord Root
    {
        get => _root ??= Val1 is { } v ? new Chord((ulong) v) : null;
        set
        {
            _root = value;
            Val1 = value == null ? null : (long) value.ToNumber();
        }
    }

    [NotMapped]
    public Chord Bass
    {
        get => _bass ??= Val2 is { } v ? new Chord((ulong) v) : null;
        set
        {
            _bass = value;
            Val2 = value == null ? null : (long) value.ToNumber();
        }
    }

    [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
    public IChord RootHarmony => Root;

    [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
    public IChord BassHarmony => Bass;

    [NotMapped]
    public List<HarmonicAlteration> HarmonicAlterations { get; set; } = new List<HarmonicAlteration>();

    /// <summary>
    /// The chord symbol, e.g. "C Maj7/E"; written text wins when there is no chord.
    /// </summary>
    public override string DisplayText => Root == null
        ? Text
        : Root.RootNote.ToNoteString()
          + (Root.Interval == MusicIntervals.Major3 ? "" : " " + (IntervalNames.GetChordNames(Root.Interval).LastOrDefault() ?? Root.Interval.GetIntervalName()))
          + (Bass == null || Bass.RootNote == Root.RootNote ? "" : "/" + Bass.RootNote.ToNoteString());
}
