using System;
using System.Globalization;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
///     Words may also be inserted to serve in place of bowings or fingerings.
/// </summary>
public class WordsSpan : ScorePartSpan
{
    public const long MedFont = 100;

    /// <summary>
    /// Never below 40; an unset Val1 means the medium size of 100.
    /// </summary>
    public int FontSize => (int)Math.Max(40, Val1 ?? MedFont);

    internal override bool IsSection => Flags.HasFlag(SpanFlag.Heading);

    public static WordsSpan AddHeadingToScore(ScorePart scorePart, long beat, string text)
    {
        // Zero duration makes a point span; the Heading flag makes IsSection true.
        var span = scorePart.AddSpanType<WordsSpan>(beat, 0);
        span.Flags |= SpanFlag.Bold | SpanFlag.Heading;
        span.Val1 = GetFontSize("x-large");
        span.SetSpanText(text);
        return span;
    }

    public static long GetFontSize(string fs)
    {
        switch (fs)
        {
            case "medium":
            // Named sizes are offsets from 80, but medium and null give 100.
            case null:
                return MedFont;
            case "small":
                return 80 + 8;
            case "x-small":
                return 80 - 5;
            case "xx-small":
                return 80 - 20;
            case "large":
                return 80 + 40;
            case "x-large":
                return 80 + 70;
            case "xx-large":
                return 80 + 120;
            default:
                // Numbers are scaled so 14 gives 100: "7" gives 50, "10.5" gives 75. Parsing uses
                // the invariant culture; text that fails to parse gives 100.
                if (decimal.TryParse(fs, NumberStyles.Number, CultureInfo.InvariantCulture, out var n))
                    return (long)(n * 100m / 14.0m);
                return MedFont;
        }
    }
}
