/*
 * Represents a key as a note name plus a mode, both fixed once constructed. It can be built from
 * the pair itself, from a parsed string, or from the packed number that Numeric produces. The
 * scale is computed on first use and cached, and both the skill level and the ordered accidentals
 * are read from it. Equality and hashing look only at the note name and the mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Scores.Signatures;

public class KeySignature : TransientObject, IEquatable<KeySignature>
{
    [JsonIgnore]
    [IZ.Core.Data.Attributes.InputIgnore]
    public string Name => GetName(" ");

    /// <summary>
    /// Null parts are dropped before joining, and a default (zero) mode is shown as Major.
    /// </summary>
    public string GetName(string joiner = " ")
    {
        return string.Join(joiner, new List<string>
        {
            NoteName.ToSpacedString(),
            Mode == default ? SongKeyMode.Major.ToTitleWords() : Mode.ToTitleWords()
        }.Where(n => n != null));
    }

    /// <summary>
    /// Unlike GetName, this method passes a default mode straight to ToAbbreviation.
    /// </summary>
    public string GetShortName(string joiner = " ")
    {
        return string.Join(joiner, new List<string>
        {
            NoteName.ToNoteString(),
            Mode.ToAbbreviation()
        }.Where(n => n != null));
    }

    /// <summary>
    /// Sharps are listed in the order they are added to key signatures; GetAccidentals uses this
    /// list as a sort key.
    /// </summary>
    private static readonly List<NoteProperName> SharpOrder = new List<NoteProperName>
    {
        NoteProperName.FSharp, NoteProperName.CSharp, NoteProperName.GSharp, NoteProperName.DSharp,
        NoteProperName.ASharp, NoteProperName.ESharp, NoteProperName.BSharp
    };

    private static readonly List<NoteProperName> FlatOrder = new List<NoteProperName>
    {
        NoteProperName.BFlat, NoteProperName.EFlat, NoteProperName.AFlat, NoteProperName.DFlat,
        NoteProperName.GFlat, NoteProperName.CFlat, NoteProperName.FFlat
    };

    private Scale _scale;

    /// <summary>
    /// Mode values outside 0–9 throw; the parameterless constructor and the zero branch of the
    /// numeric constructor skip this check.
    /// </summary>
    private void ValidateData()
    {
        if ((int)Mode is < 0 or >= 10)
            throw new ArgumentException($"Invalid mode {Mode}");
    }


    public KeySignature(NoteProperName note, SongKeyMode mode = SongKeyMode.Major)
    {
        NoteName = note;
        Mode = mode;
        ValidateData();
    }

    /// <summary>
    /// The mode text is matched against SongKeyMode names ignoring case, and unrecognised text
    /// makes Enum.Parse throw; when no mode text is present, Major is used.
    /// </summary>
    public KeySignature(string str)
    {
        (NoteProperName note, var mode) = NoteProperNames.Parse(str);
        NoteName = note;
        if (mode.Length > 0)
            Mode = Enum.Parse<SongKeyMode>(mode, true);
        else
            Mode = SongKeyMode.Major;

        ValidateData();
    }

    /// <summary>
    /// The last two decimal digits are the mode and the rest is the note name. For example, 305
    /// gives mode 5 and note (305-5)/100 = 3.
    /// </summary>
    public KeySignature(ushort numeric)
    {
        if (numeric == 0)
        {
            NoteName = NoteProperName.C;
            Mode = SongKeyMode.Major;
            return;
        }

        var mode = numeric % 100;
        NoteName = (NoteProperName)Math.Floor((numeric - mode) / 100.0);
        Mode = (SongKeyMode)mode;
        ValidateData();
    }

    public KeySignature()
    {
        NoteName = NoteProperName.C;
        Mode = SongKeyMode.Major;
    }

    /// <summary>
    ///     NoteName, either Sharp or Flat Specific
    /// </summary>
    [ApiDocs("[DB] the note name of the key signature")]
    [InputIgnore]
    public NoteProperName NoteName { get; }

    [ApiDocs("[DB] key mode")]
    [InputIgnore]
    public SongKeyMode Mode { get; }

    /// <summary>
    /// The scale is cached after the first read; NoteName and Mode have no setters, so the cached
    /// scale stays in step with them.
    /// </summary>
    [ApiDocs("[CALC] generate a scale from the key")]
    [JsonIgnore]
    [OutputIgnore]
    public Scale Scale => _scale ??= Scale.FromKeyMode(NoteName, Mode);

    /// <summary>
    /// For example, 5 accidentals gives ceil(5/3) = 2, so a minor key scores 3 and a dorian key 4.
    /// A default mode adds nothing, just as major doesn't.
    /// </summary>
    internal SkillLevel GetBaseSkillLevel()
    {
        // every three accidentals count as one skill level

        var baseLevel = (int)(Math.Ceiling(Scale.Accidentals.Count / 3.0));
        if (Mode == SongKeyMode.Minor)
            ++baseLevel; // minor keys are considered +1 harder than major keys
        else if (Mode != SongKeyMode.Major && Mode != default)
            baseLevel += 2; // any other keys are considered +2 harder than major keys

        return (SkillLevel)baseLevel;
    }

    public Chord GetChord(MusicInterval interval)
    {
        // this is the base note of the scale pattern
        return new Chord(NoteName, interval, Mode);
    }

    /// <summary>
    /// Flat order is used unless some accidental has a positive accidental value. The list from
    /// Scale.Accidentals is sorted in place, and a note missing from the chosen order has index -1,
    /// so it sorts first.
    /// </summary>
    public List<NoteProperName> GetAccidentals()
    {
        var list = Scale.Accidentals;
        var sharps = list.Any(n => n.ToAccidentalValue() > 0);

        var order = sharps ? SharpOrder : FlatOrder;
        list.Sort((a, b) => order.IndexOf(a) - order.IndexOf(b));

        return list;
    }

    public bool Equals(KeySignature other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return NoteName == other.NoteName && Mode == other.Mode;
    }

    /// <summary>
    /// This compares the same two fields as Equals, without the reference shortcut.
    /// </summary>
    public bool IsSameKey(KeySignature other)
    {
        return other != null && NoteName == other.NoteName && Mode == other.Mode;
    }

    public override string ToString()
    {
        return Name;
    }

    /// <summary>
    ///     Packs the note name and the mode into one number,
    ///     as read back by the numeric constructor.
    /// </summary>
    public ushort Numeric => (ushort)((int)NoteName * 100 + (int)Mode);

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        // Types must match exactly, so an instance of a derived type never equals a base instance
        // here.
        if (obj.GetType() != GetType()) return false;
        return Equals((KeySignature)obj);
    }

    public override int GetHashCode()
    {
        // The hash is built from the same two fields Equals compares, which keeps the two
        // consistent.
        return HashCode.Combine((int)NoteName, Mode);
    }
}
