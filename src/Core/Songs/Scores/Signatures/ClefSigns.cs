/*
 * Extension methods that map a clef sign to its staff geometry: the bottom-line letter and octave,
 * the clef's line, the rest octave, the glyph and the root semitone. GetStepsAboveBottomLine turns
 * a letter and an octave into one diatonic count and subtracts the clef's bottom line from it.
 * GetNumStepsOutsideStaves, Contains, IsStemDownByDefault, IsNoteOnLine and ChooseClef all build
 * on that count. Clefs that a switch doesn't list fall back to treble values or fixed defaults,
 * except GetRootSemitoneNumber, which throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Scores.Signatures;

public static class ClefSigns
{
    /// <summary>
    /// Matching ignores case; any other text, such as "tenor", gives null, and a null string throws
    /// before the switch is reached.
    /// </summary>
    public static ClefSign? FromString(string s)
    {
        switch (s.ToLowerInvariant())
        {
            case "g":
                return ClefSign.Treble;
            case "f":
                return ClefSign.Bass;
            case "c":
                return ClefSign.Alto;
            case "percussion":
                return ClefSign.Percussion;
            case "tab":
                return ClefSign.Tab;
            case "jianpu":
                return ClefSign.Jianpu;
            default:
                return null;
        }
    }

    public static ushort GetStaffRootOctave(this ClefSign clef)
    {
        switch (clef)
        {
            case ClefSign.Treble:
                return Octave.Middle.Number;
            case ClefSign.Bass:
                return Octave.Bass.Number;
            case ClefSign.Alto:
                return 4;
            default:
                return 4;
        }
    }
    
    /// <summary>
    /// Percussion, tab and jianpu ask for the treble answer, which falls to the default branch and
    /// so returns treble's root octave.
    /// </summary>
    public static ushort GetStaffRestOctave(this ClefSign clef)
    {
        switch (clef)
        {
            case ClefSign.Bass:
                return (ushort)(Octave.Bass.Number + 1);
            case ClefSign.Percussion:
            case ClefSign.Tab:
            case ClefSign.Jianpu:
                return ClefSign.Treble.GetStaffRestOctave();
            default:
                return clef.GetStaffRootOctave();
        }
    }

    /// <summary>
    /// The clef with the smallest average distance from the staff wins; distance is taken as an
    /// absolute value, so notes below and above count alike, and notes inside the staff count 0.
    /// Because the test is strict, a tie keeps the earlier clef. The result is null when there are
    /// no notes or no options.
    /// </summary>
    public static ClefSign? ChooseClef(this IEnumerable<ClefSign> clefOptions, params INoteLetterOctave[] notes)
    {
        if (!notes.Any())
            return null;
        var clefs = clefOptions.ToList();
        ClefSign? best = null;
        var averageClosest = double.MaxValue;
        foreach (var clef in clefs)
        {
            var newAverage = notes.Average(p => Math.Abs(clef.GetNumStepsOutsideStaves(p.NoteLetter, p.NoteOctave)));
            if (!(newAverage < averageClosest))
                continue;
            best = clef;
            averageClosest = newAverage;
        }
        return best;
    }

    /// <summary>
    /// MusicClef uses this line when no line is given; tenor and every other unlisted clef get 2.
    /// </summary>
    public static byte GetClefLine(this ClefSign clef)
    {
        switch (clef)
        {
            case ClefSign.Treble:
                return 2;
            case ClefSign.Bass:
                return 4;
            case ClefSign.Alto:
                return 3;
            default:
                return 2;
        }
    }

    public static NoteLetter GetStaffRootLetter(this ClefSign clef)
    {
        switch (clef)
        {
            case ClefSign.Treble:
                return NoteLetter.E;
            case ClefSign.Bass:
                return NoteLetter.G;
            case ClefSign.Alto:
                return NoteLetter.F;
            case ClefSign.Tenor:
                return NoteLetter.D;
            default:
                return GetStaffRootLetter(ClefSign.Treble);
        }
    }

    /// <summary>
    /// The middle line is four letter steps above the bottom line, matching the threshold in
    /// IsStemDownByDefault.
    /// </summary>
    public static NoteLetter GetStaffMiddleLetter(this ClefSign clef)
    {
        return GetStaffRootLetter(clef).AddWholeSteps(4);
    }

    /// <summary>
    /// Multiplying the octave by 7 counts each octave as seven letter steps. For example, with a
    /// bottom line at 4*7+2 = 30, a note in octave 5 with letter value 0 counts 35, so it is 5
    /// steps up.
    /// </summary>
    public static int GetStepsAboveBottomLine(this ClefSign clef, NoteLetter letter, ushort octave)
    {
        var thisNoteAmountInAlphabets = octave * 7 + (int)letter;
        var rootInAlphabets = clef.GetStaffRootOctave() * 7 + (int)clef.GetStaffRootLetter();
        return thisNoteAmountInAlphabets - rootInAlphabets;
    }

    public static int GetStepsAboveBottomLine(this ClefSign clef, INoteLetterOctave note)
    {
        return clef.GetStepsAboveBottomLine(note.NoteLetter, note.RenderedOctave);
    }

    /// <summary>
    /// A five-line staff has lines every two steps, so 4 steps up is the middle line; notes on or
    /// above it point their stems down.
    /// </summary>
    public static bool IsStemDownByDefault(this ClefSign clef, INoteLetterOctave note)
    {
        return clef.GetStepsAboveBottomLine(note) >= 4;
    }

    /// <summary>
    /// The result is negative below the bottom line, 0 from the bottom line up to the top line (8
    /// steps), and the excess beyond that. For example, 11 steps gives 3 and -2 steps gives -2.
    /// </summary>
    public static int GetNumStepsOutsideStaves(this ClefSign clef, NoteLetter letter, ushort octave)
    {
        var steps = clef.GetStepsAboveBottomLine(letter, octave);
        if (steps <= 0)
            return steps;
        if (steps <= 8)
            return 0;
        return steps - 8;
    }

    /// <summary>
    /// This allows up to seven steps beyond either outer line: 15 steps above the bottom line gives
    /// 7 and is contained, while 16 gives 8 and is not.
    /// </summary>
    public static bool Contains(this ClefSign clef, NoteLetter letter, ushort octave)
    {
        var stepsOutside = clef.GetNumStepsOutsideStaves(letter, octave);
        return stepsOutside is >= -7 and <= 7;
    }

    public static int GetRootSemitoneNumber(this ClefSign clef)
    {
        switch (clef)
        {
            case ClefSign.Treble:
                return Octave.Middle.SemitoneNumber + 4;
            case ClefSign.Bass:
                return Octave.Bass.SemitoneNumber + 7;
            default:
                throw new ArgumentException($"Clef {clef} has unknown root");
        }
    }

    /// <summary>
    /// Taking the absolute value keeps the parity test working below the staff: -3 steps gives 3,
    /// which is a space.
    /// </summary>
    public static bool IsNoteOnLine(this ClefSign clef, INoteLetterOctave n)
    {
        var numSteps = Math.Abs(clef.GetStepsAboveBottomLine(n));
        // an odd number of steps means it's between a line so it's at a space
        return numSteps % 2 == 0;
    }

    /// <summary>
    /// Percussion, jianpu and any other unlisted clef are drawn with the treble glyph.
    /// </summary>
    public static GlyphName ToGlyphName(this ClefSign clef)
    {
        switch (clef)
        {
            case ClefSign.Alto:
                return GlyphName.ClefAlto;
            case ClefSign.Bass:
                return GlyphName.ClefBass;
            case ClefSign.Tenor:
                return GlyphName.ClefTenor;
            case ClefSign.Treble:
                return GlyphName.ClefTreble;
            case ClefSign.Tab:
                return GlyphName.ClefTab;
            default:
                return GlyphName.ClefTreble;
        }
    }
}
