/*
 * Turns MusicXML notation elements, read into generated classes, into flags, values and ornaments
 * on the score model's notes and marks. Bad or unknown input is reported through ScoreImport
 * warnings or unsupported entries and skipped or replaced by a default, so one bad element does
 * not stop the import. AddMarkNotations is the entry point: it flattens the notation children and
 * sends each one, by type, to a helper that works on one note, on every note of a mark, or on the
 * mark itself. Most helpers OR new flags into the existing ones, so repeated elements add up. Ties
 * rely on an OpenTies object that the caller keeps across notes, because a "start" and its
 * matching "stop" come from different calls.
 */
#nullable enable
namespace Veldetro.Core.Xml.MusicXml;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using Core.Songs.Scores;
using Core.Songs.Scores.Notations;
using Core.Sounds.Notes;
using Core.Time;
using IZ.Core.Utils;
using static Core.Songs.Scores.Notations.DynamicSymbol;
using static Core.Songs.Scores.Notations.OrnamentFlag;
using static Core.Songs.Scores.Notations.OrnamentType;
using static Core.Songs.Scores.Notations.TechnicalSymbol;

using Articulations = Generated.Articulations;
using Attributes = Generated.Attributes;
using Dynamics = Generated.Dynamics;
using Notations = Generated.Notations;
using Ornaments = Generated.Ornaments;
using Technical = Generated.Technical;
using Tied = Generated.Tied;
using Tremolo = Generated.Tremolo;
using Tuplet = Generated.Tuplet;
using Words = Generated.Words;

public static class MusicXmlAnnotations
{
    /// <summary>
    /// The leading ".*?" is lazy, so group 1 captures the whole first digit run;
    /// for "12" it yields "12", for "a 34" it yields "34".
    /// </summary>
    private static readonly Regex PureNumberRegex = new("^.*?([\\d]+)");
    /// <summary>
    /// Matches every digit run in the text, for example "1, 3" gives "1" and "3". A minus sign is
    /// not part of a match, so "-2" is read as 2.
    /// </summary>
    private static readonly Regex AnyIntRegex = new("([\\d]+)");

    /// <summary>
    /// Parses only the first digit run and returns it, so "-5" becomes 5. On failure it adds a
    /// warning that shows both the original text and the run that was tried. A run too large for
    /// int also fails here.
    /// </summary>
    public static bool TryParseInt(this ScoreImport import, string val, out int outVal)
    {
        var matches = PureNumberRegex.Match(val);
        var firstGroup = matches.Groups.Count > 1 ? matches.Groups[1].Value : val;

        var r = int.TryParse(firstGroup, out outVal);
        if (!r)
        {
            import.AddWarning("Value", val + " is not a number (parsed as " + firstGroup + ")");
            return r;
        }
        // The first value has already been parsed and is still returned, so "3,4" gives 3 along
        // with a warning that more values were present.
        if (val.Contains("\n") || val.Contains(","))
        {
            import.AddWarning("Value", val + " contains more than one value");
        }

        return r;
    }

    /// <summary>
    /// Collects every digit run in order, for example "1 2 3" gives [1, 2, 3]. A run fails only
    /// when int.TryParse rejects it, such as a run too large for int, and it is then skipped with a
    /// warning. The result is empty when the text has no digits.
    /// </summary>
    private static List<int> ParseInts(ScoreImport import, string val)
    {
        var matches = AnyIntRegex.Matches(val);
        var list = new List<int>();

        for (int i = 0; i < matches.Count; i++)
            if (int.TryParse(matches[i].Value, out var outVal))
                list.Add(outVal);
            else
                import.AddWarning("Value", matches[i].Value + " was not a number");

        return list;
    }

    /// <summary>
    /// A non-empty result replaces the note's whole fingering and adds its count to the import
    /// total. If a note has two fingering elements, the later one is stored, but both are counted.
    /// </summary>
    private static void AddNoteFingering(this Note note, ScoreImport import, Generated.Fingering fingering)
    {
        var ints = ParseInts(import, fingering.Value);

        if (ints.Any())
        {
            note.Fingering = FingerNumbers.FromInts(ints.ToArray());
            import.FingeringCount += ints.Count;
            return;
        }

        import.AddWarning("Fingering", fingering.Value + " was not a number");
    }

    /// <summary>
    /// The text goes through ToTitleCase and then a case-sensitive enum lookup. When no member
    /// matches, the note keeps its current accidental and a warning is added.
    /// </summary>
    public static void AddNoteAccidental(this Note note, ScoreImport import, string accidentalVal)
    {
        if (Enum.TryParse(accidentalVal.ToTitleCase(), out AccidentalSymbol result))
        {
            note.Accidental = result;
            return;
        }
        import.AddWarning("Accidentals", accidentalVal + " is not an accidental");
    }

    /// <summary>
    /// Each child of the technical element maps to at most one TechnicalSymbol, which is ORed into
    /// note.Technical, so symbols from several children build up. A fingering child is handled
    /// apart and leaves the symbol at None. Unknown children are reported as unsupported and add
    /// nothing.
    /// </summary>
    private static void AddTechnical(this Note note, ScoreImport import, Technical technical)
    {
        foreach (var mXml in technical.Children)
        {
            var symbol = TechnicalSymbol.None;
            switch (mXml)
            {
                case Generated.UpBow:
                    symbol = UpBow;
                    break;
                case Generated.DownBow:
                    symbol = DownBow;
                    break;
                case Generated.Harmonic harmonic:
                    // A harmonic counts as natural only when its Natural child is present.
                    // Otherwise it is stored as artificial.
                    symbol = harmonic.Natural != null ? TechnicalSymbol.NaturalHarmonic : TechnicalSymbol.ArtificialHarmonic;
                    break;
                case Generated.OpenString:
                    symbol = OpenString;
                    break;
                case Generated.ThumbPosition:
                    symbol = ThumbPosition;
                    break;
                case Generated.Pluck:
                    symbol = Pluck;
                    break;
                case Generated.DoubleTongue:
                    symbol = DoubleTongue;
                    break;
                case Generated.TripleTongue:
                    symbol = TripleTongue;
                    break;
                case Generated.Stopped:
                    symbol = Stopped;
                    break;
                case Generated.SnapPizzicato:
                    symbol = SnapPizzicato;
                    break;
                case Generated.Fret:
                    symbol = Fret;
                    break;
                case Generated.String:
                    symbol = TechnicalSymbol.String;
                    break;
                case Generated.HammerOn:
                    symbol = HammerOn;
                    break;
                case Generated.PullOff:
                    symbol = PullOff;
                    break;
                case Generated.Bend:
                    symbol = Bend;
                    break;
                case Generated.Tap:
                    symbol = Tap;
                    break;
                case Generated.Heel:
                    symbol = Heel;
                    break;
                case Generated.Toe:
                    symbol = Toe;
                    break;
                case Generated.Fingernails:
                    symbol = Fingernails;
                    break;
                case Generated.Hole:
                    symbol = Hole;
                    break;
                case Generated.Arrow:
                    symbol = Arrow;
                    break;
                case Generated.Handbell:
                    symbol = HandBell;
                    break;
                case Generated.BrassBend:
                    symbol = BrassBend;
                    break;
                case Generated.Flip:
                    symbol = Flip;
                    break;
                case Generated.Smear:
                    symbol = Smear;
                    break;
                case Generated.Open:
                    symbol = Open;
                    break;
                case Generated.HalfMuted:
                    symbol = HalfMuted;
                    break;
                case Generated.HarmonMute:
                    symbol = HarmonMute;
                    break;
                case Generated.Golpe:
                    symbol = Golpe;
                    break;
                case Generated.Fingering fingering:
                    AddNoteFingering(note, import, fingering);
                    break;
                default:
                    import.AddUnsupported("Technical." + mXml.GetType().Name);
                    break;
            }
            // ORing None changes nothing, so the fingering and default branches leave
            // note.Technical as it was.
            note.Technical |= symbol;

            // Heel and Toe are stored on the note and are also reported as unsupported.
            if (symbol == Heel || symbol == Toe)
                import.AddUnsupported("Technical." + mXml.GetType().Name);
        }
    }

    /// <summary>
    /// Applies the same technical element to each note in mark.Notes in turn.
    /// </summary>
    private static void AddTechnical(this Mark mark, ScoreImport import, Technical technical)
    {
        foreach (var note in mark.Notes) AddTechnical(note, import, technical);
    }

    /// <summary>
    /// Passing a null callback sends unknown dynamics to AddUnsupported. The result is ORed into
    /// the mark's existing dynamics.
    /// </summary>
    internal static void AddDynamics(this Mark annotated, ScoreImport import, Dynamics dynamics)
        => annotated.Dynamics |= dynamics.ToDynamicsFlags(import, null);

    /// <summary>
    /// Each child is matched by its generated class name against DynamicSymbol member names, and
    /// every match is ORed into the result, so an element with no children gives None.
    /// OtherDynamics text is lowercased first, so "SFF" becomes Sffz and "Marcato" becomes Marcato.
    /// When a callback is given, it receives the lowercased text or the class name in place of an
    /// unsupported entry.
    /// </summary>
    public static DynamicSymbol ToDynamicsFlags(this Dynamics dy, ScoreImport import, Action<string>? onUnsupported)
    {
        var symbolValue = DynamicSymbol.None;
        foreach (var mXml in dy.Children)
        {
            if (mXml is Generated.OtherDynamics other)
            {
                var v = other.Value.ToLowerInvariant();
                if (v == "marcato")
                {
                    symbolValue |= Marcato;
                    continue;
                }
                if (v == "sff")
                {
                    symbolValue |= Sffz;
                    continue;
                }
                if (onUnsupported != null)
                    onUnsupported(v);
                else
                    import.AddUnsupported("Dynamics.Other");
                continue;
            }
            if (Enum.TryParse(mXml.GetType().Name, out DynamicSymbol result))
                symbolValue |= result;
            else if (onUnsupported != null)
                onUnsupported(mXml.GetType().Name);
            else
                import.AddUnsupported("Dynamics." + mXml.GetType().Name);
        }

        return symbolValue;
    }

    /// <summary>
    /// Children are handled in document order. A strong accent assigns Articulation rather than
    /// ORing it, so it replaces any flags set by earlier children, while later children are ORed on
    /// top of it.
    /// </summary>
    private static void AddArticulation(this Note annotated, ScoreImport import, Articulations a)
    {
        foreach (var mXml in a.Children)
        {
            if (mXml is Generated.StrongAccent accent)
            {
                // The direction check ignores case. A missing type or any value other than "down"
                // gives StrongAccentUp.
                if (accent.Type?.ToLower() == "down")
                {
                    annotated.Articulation = ArticulationSymbol.StrongAccentDown;
                    continue;
                }

                annotated.Articulation = ArticulationSymbol.StrongAccentUp;
                continue;
            }
            if (Enum.TryParse(mXml.GetType().Name, out ArticulationSymbol result))
                annotated.Articulation |= result;
            else
                import.AddUnsupported("Articulation." + mXml.GetType().Name);
        }
    }

    /// <summary>
    /// The tie type is compared case-sensitively against "start", "let-ring" and "stop". Any other
    /// value is reported as unsupported. Placement and orientation are used only when a tie stops.
    /// </summary>
    internal static void AddTie(this Note n, OpenTies ties, MusicXmlPartConverter converter,
        string tieType, string? placement = null, string? orientation = null)
    {
        var import = converter.ScoreConverter.Imported;
        if (tieType == "start")
        {
            n.Flags |= NoteFlag.TieStart;
            // Registers the note as open so that a later "stop" call can find it through
            // ties.Close.
            ties.Open(n);
            return;
        }
        if (tieType == "let-ring")
        {
            n.Flags |= NoteFlag.TieLetRing;
            return;
        }
        if (tieType == "stop")
        {
            // Close returns the matching open note, or null. When no tie is open, nothing happens,
            // and the TieStop flag is not set either.
            var m = ties.Close(n);
            if (m != null)
            {
                // Keeps n as the later note. For example, if the start note is at beat 8 and the
                // stop note is at beat 4, they are swapped, the beat 8 note gets TieStop, and
                // ApplyTie receives (beat 4, beat 8).
                if (m.BeatNumber > n.BeatNumber)
                {
                    import.AddDetails("Tie", "Tie order was reversed");
                    var nn = n;
                    n = m;
                    m = nn;
                }
                n.Flags |= NoteFlag.TieStop;
                converter.ApplyTie(m, n, placement, orientation);
            }
            return;
        }
        import.AddUnsupported("Tie." + tieType);
    }

    /// <summary>
    /// Builds an ornament at the note's context and beat number, then lets config fill in the rest.
    /// The ornament that config returns is what gets stored. The list is copied, extended and
    /// assigned back, so note.Ornaments receives a new list instead of being changed in place.
    /// </summary>
    private static Ornament AddOrnament(this Note note, OrnamentType type, Func<Ornament, Ornament> config)
    {
        Ornament newOrnament = config(new Ornament
        {
            Context = note.Context,
            BeatNumber = note.BeatNumber,
            Type = type,
        });
        var newOrnaments = note.Ornaments.ToList();
        newOrnaments.Add(newOrnament);
        note.Ornaments = newOrnaments;
        return newOrnament;
    }

    /// <summary>
    /// A null value returns default(TE), which is zero, with no report. Otherwise the text goes
    /// through ToTitleCase and a case-insensitive lookup. A failed lookup is reported as
    /// unsupported and also returns default(TE).
    /// </summary>
    public static TE ParseEnum<TE>(this ScoreImport import, string? value = null) where TE : struct, Enum
    {
        if (value == null) return default;
        value = value.ToTitleCase();
        if (Enum.TryParse<TE>(value, true, out var result))
            return result;

        import.AddUnsupported(typeof(TE).Name + "." + value + " does not exist");
        return default;
    }

    /// <summary>
    /// Reads the placement text, such as "above", as an OrnamentFlag. A missing placement adds no
    /// flag.
    /// </summary>
    private static OrnamentFlag ToOrnamentFlags(this Generated.IOrnamentXml xml, ScoreImport import)
        => import.ParseEnum<OrnamentFlag>(xml.Placement);

    private static Ornament WithOrnament(this Ornament ornament,
        MusicXmlPartConverter converter, Generated.IOrnamentXml xml)
    {
        ornament.Flags |= xml.ToOrnamentFlags(converter.ScoreConverter.Imported);
        return ornament;
    }

    /// <summary>
    /// Clamps the value into the byte range and warns: -1 becomes 0 and 300 becomes 255. A
    /// fractional value only warns, and the cast then drops the fraction, so 3.7 becomes 3.
    /// </summary>
    private static byte ConvertByte(this ScoreImport import, decimal v1, string reason)
    {
        if (v1 < 0) { import.AddWarning(reason, $"{v1} is less than zero"); v1 = default; }
        if (v1 > 255) { import.AddWarning(reason, $"{v1} is greater than a byte"); v1 = 255; }
        if ((v1 % 1) != 0) import.AddWarning(reason, $"{v1} has a remainder");
        return (byte)v1;
    }

    private static Ornament WithValue1(this Ornament ornament, ScoreImport import, decimal v1)
    {
        ornament.Value1 = import.ConvertByte(v1, $"{ornament.Type}.Value1");
        return ornament;
    }

    private static Ornament WithValue2(this Ornament ornament, ScoreImport import, decimal v2)
    {
        ornament.Value2 = import.ConvertByte(v2, $"{ornament.Type}.Value2");
        return ornament;
    }

    private static Ornament WithOrnamentExtended(this Ornament ornament,
        MusicXmlPartConverter converter, Generated.IOrnamentExtendedXml xml)
    {
        var import = converter.ScoreConverter.Imported;
        // The tempo at the ornament's own beat supplies the divisions and quarters-per-beat used
        // to scale Beats.
        var tempo = converter.ScorePart.GetTempoAtBeatNumber(ornament.BeatNumber);

        ornament.Flags |= xml.ToOrnamentFlags(import);
        // BeatDuration is Beats × Divisions × Qpb, and the cast to long drops any fraction. For
        // example, Beats 2, Divisions 480 and Qpb 1 give 960.
        if (xml.Beats != null) ornament.BeatDuration = (long)(xml.Beats.Value * (decimal)tempo.Divisions * (decimal)tempo.Qpb);
        if (xml.Accelerate == true) ornament.Flags |= Accelerate;
        // SecondBeat and LastBeat are clamped to bytes through ConvertByte and stored in Value1
        // and Value2.
        if (xml.SecondBeat != null) ornament.WithValue1(import, xml.SecondBeat.Value);
        if (xml.LastBeat != null) ornament.WithValue2(import, xml.LastBeat.Value);

        // StartNote and TrillStep are parsed into the same OrnamentFlag set as placement and added
        // to it.
        if (xml.StartNote != null) ornament.Flags |= import.ParseEnum<OrnamentFlag>(xml.StartNote);
        if (xml.TrillStep != null) ornament.Flags |= import.ParseEnum<OrnamentFlag>(xml.TrillStep);
        // The two-note-turn value is moved onto the separate Whole2, Half2 and None2 flags, so it
        // stays distinct from a trill step that uses Whole or Half.
        if (xml.TwoNoteTurn != null)
        {
            var f = import.ParseEnum<OrnamentFlag>(xml.TwoNoteTurn);
            if (f == Whole) ornament.Flags |= Whole2;
            if (f == OrnamentFlag.Half) ornament.Flags |= Half2;
            if (f == OrnamentFlag.None) ornament.Flags |= None2;
        }
        return ornament;
    }

    private static Ornament WithTurn(this Ornament ornament,
        MusicXmlPartConverter converter, Generated.ITurnXml xml)
    {
        // A turn carries every extended ornament attribute, plus the Slash flag.
        ornament.WithOrnamentExtended(converter, xml);
        if (xml.Slash == true) ornament.Flags |= Slash;
        return ornament;
    }

    private static Ornament WithTremolo(this Ornament ornament,
        MusicXmlPartConverter converter, Tremolo xml)
    {
        // Adds placement flags, then the tremolo type parsed as an OrnamentFlag, and stores the
        // element's value as a clamped byte in Value1.
        ornament.WithOrnament(converter, xml);
        ornament.Flags |= converter.ScoreConverter.Imported.ParseEnum<OrnamentFlag>(xml.Type);
        ornament.WithValue1(converter.ScoreConverter.Imported, xml.Value);
        return ornament;
    }

    private static Ornament WithWavyLine(this Ornament ornament,
        MusicXmlPartConverter converter, Generated.WavyLine xml)
    {
        // A wavy line carries the extended attributes, plus its type parsed as an OrnamentFlag.
        ornament.WithOrnamentExtended(converter, xml);
        ornament.Flags |= converter.ScoreConverter.Imported.ParseEnum<OrnamentFlag>(xml.Type);
        return ornament;
    }

    private static Ornament WithMordent(this Ornament ornament,
        MusicXmlPartConverter converter, Generated.IMordentXml xml)
    {
        ornament.WithOrnamentExtended(converter, xml);
        // Approach and departure are matched without regard to case. Values other than "above" and
        // "below", or missing ones, add no flag.
        switch (xml.Approach?.ToLowerInvariant())
        {
            case "above": ornament.Flags |= ApproachAbove; break;
            case "below": ornament.Flags |= ApproachBelow; break;
        }
        switch (xml.Departure?.ToLowerInvariant())
        {
            case "above": ornament.Flags |= DepartAbove; break;
            case "below": ornament.Flags |= DepartBelow; break;
        }
        if (xml.Long == true) ornament.Flags |= Long;

        return ornament;
    }

    private static Ornament WithAccidentalMark(this Ornament ornament,
        MusicXmlPartConverter converter, Generated.AccidentalMark xml)
    {
        // Adds placement flags, then Bracket and Parentheses only when the element explicitly sets
        // them to true.
        ornament.WithOrnament(converter, xml);
        if (xml.Bracket == true) ornament.Flags |= Bracket;
        if (xml.Parentheses == true) ornament.Flags |= Parentheses;
        return ornament;
    }

    /// <summary>
    /// Each ornament child that is present becomes its own Ornament on the note, added in the fixed
    /// order below. A note can therefore get a trill mark and a turn together, for example.
    /// </summary>
    internal static void AddOrnaments(this Note n,
        MusicXmlPartConverter c, Ornaments o)
    {
        var import = c.ScoreConverter.Imported;
        if (o.TrillMark != null)
            n.AddOrnament(TrillMark,
                or => or.WithOrnamentExtended(c, o.TrillMark));
        if (o.Turn != null)
            n.AddOrnament(Turn,
                or => or.WithTurn(c, o.Turn!));
        if (o.DelayedTurn != null)
            n.AddOrnament(DelayedTurn, or => or.WithTurn(c, o.DelayedTurn!));
        if (o.InvertedTurn != null)
            n.AddOrnament(InvertedTurn, or => or.WithTurn(c, o.InvertedTurn!));
        if (o.DelayedInvertedTurn != null)
            n.AddOrnament(DelayedInvertedTurn,
                or => or.WithTurn(c, o.DelayedInvertedTurn!));
        if (o.VerticalTurn != null)
            n.AddOrnament(VerticalTurn,
                or => or.WithOrnamentExtended(c, o.VerticalTurn!));
        if (o.InvertedVerticalTurn != null)
            n.AddOrnament(InvertedVerticalTurn,
                or => or.WithOrnamentExtended(c, o.InvertedVerticalTurn!));
        if (o.Shake != null)
            n.AddOrnament(Shake,
                or => or.WithOrnamentExtended(c, o.Shake!));
        if (o.WavyLine != null)
            n.AddOrnament(WavyLine,
                or => or.WithWavyLine(c, o.WavyLine!));
        if (o.Mordent != null)
            n.AddOrnament(Mordent,
                or => or.WithMordent(c, o.Mordent!));
        if (o.InvertedMordent != null)
            n.AddOrnament(InvertedMordent,
                or => or.WithMordent(c, o.InvertedMordent!));
        if (o.Tremolo != null)
            n.AddOrnament(OrnamentType.Tremolo,
                or => or.WithTremolo(c, o.Tremolo!));

        // An OtherOrnament element is reported as unsupported and is not stored.
        if (o.OtherOrnament != null)
            import.AddUnsupported("Ornaments.OtherOrnament");

        foreach (var accidental in o.AccidentalMark)
            if (o.OtherOrnament != null)
                import.AddUnsupported("Ornaments.AccidentalMark");
    }

    /// <summary>
    /// Any exception from FromString is caught, a warning is added, and Quarter is returned, so an
    /// unknown duration still gives the note a usable length.
    /// </summary>
    public static BeatFragment GetBeatFragment(this ScoreImport import, string val)
    {
        try
        {
            return BeatFragments.FromString(val);
        }
        catch (Exception)
        {
            import.AddWarning("Beat", "Unknown beat duration " + val);
            return BeatFragment.Quarter;
        }
    }

    /// <summary>
    /// A missing tuplet element returns null with no report. A tuplet without a type is reported as
    /// unsupported and also returns null.
    /// </summary>
    public static NoteLength? GetTupletNormalActualBeats(this ScoreImport import, Generated.ITupletActualNormalXml? tuplet)
    {
        if (tuplet == null) return null;

        if (tuplet.TupletType == null)
        {
            import.AddUnsupported("Tuplet.Type.null");
            return null;
        }

        // The length is built from the type's beat fragment, the number of dots, and the tuplet
        // number, which is 0 when absent.
        return new NoteLength(
            import.GetBeatFragment(tuplet.TupletType.Value),
            (byte)tuplet.TupletDot.Count,
            (ushort)(tuplet.TupletNumber?.Value ?? 0));
    }

    /// <summary>
    /// Children of all the given notation elements are flattened in order and handled one at a
    /// time. When a note is given, only that note receives note-level notations. Otherwise every
    /// note of the mark does. Dynamics, fermatas and arpeggio flags always go on the mark itself.
    /// </summary>
    internal static void AddMarkNotations(this Mark mark, OpenTies ties, MusicXmlPartConverter converter, Note? note, params Notations[] notations)
    {
        var children = notations.SelectMany(n => n.Children).ToList();

        // A given note is wrapped in a new one-element list. Otherwise the mark's own Notes
        // collection is used.
        var attached = note != null ? new List<Note> { note } : mark.Notes;
        var import = converter.ScoreConverter.Imported;

        foreach (var originalNotation in children)
            switch (originalNotation)
            {
                case Generated.Technical technical:
                    foreach (var n in attached) n.AddTechnical(import, technical);
                    break;
                case Generated.AccidentalMark accidental:
                    foreach (var n in attached) n.AddNoteAccidental(import, accidental.Value);
                    break;
                case Dynamics dynamics:
                    mark.AddDynamics(import, dynamics);
                    break;
                case Articulations articulations:
                    foreach (var n in attached) n.AddArticulation(import, articulations);
                    break;
                case Generated.Slur slur:
                    // Slurs, glissandos and slides all go to ApplySlip with an array of the
                    // attached notes.
                    converter.ApplySlip(slur, attached.ToArray());
                    break;
                case Generated.Glissando gliss:
                    converter.ApplySlip(gliss, attached.ToArray());
                    break;
                case Generated.Slide slide:
                    converter.ApplySlip(slide, attached.ToArray());
                    break;
                case Tied tied:
                    // Each attached note is tied separately against the shared OpenTies, so in a
                    // chord every note opens or closes its own tie.
                    foreach (var n in attached) n.AddTie(
                        ties, converter, tied.Type, tied.Placement, tied.Orientation);
                    break;
                case Tuplet tuplet:
                    foreach (var n in attached) converter.ApplyTuplet(tuplet, n);
                    break;
                case Generated.Fermata fermata:

                    // Only the type "inverted", in any case, gives FermataInverted. Any other
                    // value, or a missing one, gives a normal fermata.
                    if (fermata.Type?.ToLowerInvariant() == "inverted")
                        mark.Flags |= MarkFlag.FermataInverted;
                    else
                        mark.Flags |= MarkFlag.Fermata;

                    break;
                case Generated.Arpeggiate arpeggiate:
                    // The Arpeggiate flag is always set. A direction of "up" or "down" adds a
                    // matching flag, and other values add nothing. The break inside the block
                    // leaves the outer switch.
                    mark.Flags |= MarkFlag.Arpeggiate;
                    {
                        switch (arpeggiate.Direction?.ToLowerInvariant())
                        {
                            case "up":
                                mark.Flags |= MarkFlag.ArpeggiateUp;
                                break;
                            case "down":
                                mark.Flags |= MarkFlag.ArpeggiateDown;
                                break;
                        }
                        break;
                    }
                case Generated.NonArpeggiate:
                    // The flag is still set on the mark, even though the element is also reported
                    // as unsupported.
                    mark.Flags |= MarkFlag.NonArpeggiate;
                    import.AddUnsupported("Notation.NonArpeggiate");
                    break;
                case Ornaments ornaments:
                    foreach (var n in attached) n.AddOrnaments(converter, ornaments);
                    break;
                default:
                    import.AddWarning("NOTATION", originalNotation.GetType().Name + " is not a known notation");
                    break;
            }
    }
}
