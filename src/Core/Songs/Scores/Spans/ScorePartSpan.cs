using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Songs;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
///     Marks a region of music with some extra detail for playback or display.
///     This is an abstract type that should never be constructed directly, rather
///     one of the specializing descendants should be instantiated.
/// </summary>
[JsonPolymorphic(TypeDiscriminatorPropertyName = "Discriminator")]
[JsonDerivedType(typeof(DynamicsSpan), nameof(DynamicsSpan))]
[JsonDerivedType(typeof(JumpSpan), nameof(JumpSpan))]
[JsonDerivedType(typeof(LyricSpan), nameof(LyricSpan))]
[JsonDerivedType(typeof(MeasureSpan), nameof(MeasureSpan))]
[JsonDerivedType(typeof(OctaveSpan), nameof(OctaveSpan))]
[JsonDerivedType(typeof(PedalSpan), nameof(PedalSpan))]
[JsonDerivedType(typeof(SlipSpan), nameof(SlipSpan))]
[JsonDerivedType(typeof(TransposeSpan), nameof(TransposeSpan))]
[JsonDerivedType(typeof(TupletSpan), nameof(TupletSpan))]
[JsonDerivedType(typeof(WordsSpan), nameof(WordsSpan))]

// non-standard elements
[JsonDerivedType(typeof(HarmonySpan), nameof(HarmonySpan))]
[Table("ScorePartSpans")]
[ApiKey(nameof(Id), nameof(ScorePartId), nameof(ScorePartScoreId))]
public class ScorePartSpan : ScorePartChild, IBeatSpan, IBeatNumber, IBeatDuration
{
    /// <summary>
    /// Longer text is cut to this length by SetSpanText, which then returns false.
    /// </summary>
    public const int MaxTextLength = 5000;

    [MaxLength(32)]
    public string Discriminator { get; set; }

    public uint SubType { get; set; }

    private List<ushort> _staffIds;

    [NotMapped]
    public List<ushort> StaffIds
    {
        // Parsed once from Staves and cached; entries that are not valid ushort values become 0.
        // Direct writes to Staves after the first read are not seen here.
        get => _staffIds ??= (Staves ?? "").UnpackList(",", (v) => ushort.TryParse(v, out var r) ? r : (ushort)0);
        set
        {
            // An empty list stores Staves as null rather than an empty string.
            _staffIds = value;
            Staves = value.Any() ? value.PackList(",", true) : null;
        }
    }
    
    /// <summary>
    /// With null, true only when the span has no staves; with a value, true only when that is its
    /// single staff.
    /// </summary>
    public bool IsSameStaff(ushort? s)
    {
        return s.HasValue ? StaffIds.Count == 1 && StaffIds.First() == s : !StaffIds.Any();
    }

    [MaxLength(255)]
    public string? Staves { get; set; }

    public long BeatNumber { get; set; }
    
    private long _beatDuration;

    public long BeatDuration
    {
        get => _beatDuration;
        set
        {
            // Zero is allowed and marks a point span, such as a heading; only positive durations
            // split lines.
            if (value < 0)
                throw new ArgumentException($"Beat duration {value} is less than zero");
            _beatDuration = value;
        }
    }

    public uint? Number { get; set; }

    [OutputIgnore]
    public SpanFlag Flags { get; set; }

    /// <summary>
    ///     Flag mapper with a numeric value that can be saved to a database
    /// </summary>
    [NotMapped]
    public ulong FlagVal
    {
        // Casts both ways over the ulong enum, so every stored bit survives the round trip.
        get => (ulong)Flags;
        set => Flags = (SpanFlag)value;
    }

    [MaxLength(MaxTextLength)]
    public string Text { get; set; }

    [MaxLength(32)]
    public string Color { get; set; }

    public ushort? Voice { get; set; }

    /// <summary>
    ///     Different type props to reference embedded data.
    /// </summary>
    public long? Val1 { get; set; }

    public long? Val2 { get; set; }

    /// <summary>
    ///     Rather than engravings having start and end items listed as tags,
    ///     such as <jump></jump> the phrasing start and end elements are provided
    ///     with the span, and thus each span maintains itws own internal reference
    ///     to the starting and ending connection ids.
    /// </summary>
    [MaxLength(255)]
    public string? StartId { get; set; }

    [MaxLength(255)]
    public string? StopId { get; set; }

    /// <summary>
    ///     The full displayed text of a span. Such as the words to display or the chords to change to.
    /// </summary>
    public virtual string? DisplayText => Text;

    public virtual EngravingFontFace FontFace
    {
        get
        {
            // Starts at Regular and ORs in Bold and Italic, so both flags give a bold italic face.
            EngravingFontFace face = EngravingFontFace.Regular;
            if (Flags.HasFlag(SpanFlag.Bold))
                face |= EngravingFontFace.Bold;
            if (Flags.HasFlag(SpanFlag.Italic))
                face |= EngravingFontFace.Italic;
            return face;
        }
    }

    public bool SetSpanText(string? text)
    {
        var okay = true;
        // Example: 5200 characters keep the first 5000 and return false.
        if (text?.Length > MaxTextLength)
        {
            text = text.Substring(0, MaxTextLength);
            okay = false;
        }

        Text = text;
        return okay;
    }

    /// <summary>
    ///     A heading is a section end with some text
    /// </summary>
    internal virtual bool IsSection => false;

    internal virtual bool SplitLines => BeatDuration > 0;
    internal virtual bool FixedSize => false;

    /// <summary>
    /// Staves are joined with "|" here, not the "," used in Staves.
    /// </summary>
    private string StaffStr => !StaffIds.Any() ? "" : string.Join("|", StaffIds);

    /// <summary>
    ///     Type without the "Span" suffix so that this string matches
    ///     how the MusicXML engraving will tag each type of directional tag.
    /// </summary>
    public virtual string TypeName => GetType().Name.Replace("Span", "");

    public override string ToString()
    {
        // TypeName drops every "Span" in the class name, so WordsSpan shows as Words.
        return $"<{TypeName}#{Number} {StaffStr} {SongBeatSpans.GetBeatRange(this)} {DisplayText} />";
    }
}
