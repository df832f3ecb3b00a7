/*
 * Builds a score's credits and parts from a parsed MusicXML document, on top of the base score
 * converter. ImportScore first gathers titles and creator names from three sources: identification
 * creators, typed credit entries, and untyped page-1 word credits placed by position and
 * justification. It then writes them to the score through a Credits object, with CreditText
 * choosing between printed and metadata names. Finally it walks the document's parts in order,
 * pairing each with its part-list entry, reusing or creating a score part, and handing it to
 * MusicXmlPartConverter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using Veldetro.Core.Xml.MusicXml.Generated;

namespace Veldetro.Core.Xml.MusicXml
{
    using System.Text.RegularExpressions;
    using IZ.Core.Contexts;
    using IZ.Core.Utils;
    using CreditType = Veldetro.Core.Songs.SongCredits.CreditType;
    using ScorePart = Veldetro.Core.Songs.Scores.ScorePart;

    public class MusicXmlScoreConverter : XmlScoreConverter
    {
        private MusicXmlDocument Document { get; }
        public MusicXmlScoreConverter(IZContext context, MusicXmlDocument musicXmlDocument, SheetMusicReadingOptions opts,
            Score existingScore = null) : base(context, opts, existingScore)
        {
            // The document must be set here because ImportScore reads it unguarded and only checks
            // Identification for null.
            Document = musicXmlDocument;
        }

        /// <summary>Creator names as displayed on the score: printed credit text (with punctuation) when it
        /// carries real letters, otherwise the normalized creator metadata.</summary>
        private static string CreditText(List<string> printed, List<string> creators)
        {
            // Example: printed ["*"] and creators ["J. Smith"] give printedText "*", which has no
            // letter, so the result is "J. Smith" and "*" joined by a space; printed ["John
            // Smith"] is returned as printed.
            string metadata = Credits.JoinCreditText(creators, ", ");
            string printedText = Credits.JoinCreditText(printed, ", ");
            if (printedText == null)
            {
                return metadata;
            }
            // Printed text without any letters: prefer the metadata name, keeping the printed glyphs after it.
            if (!Regex.IsMatch(printedText, @"\p{L}"))
            {
                return metadata != null && !metadata.Contains(printedText)
                    ? Credits.JoinCreditText(new[] { metadata, printedText }, " ")
                    : metadata;
            }
            return printedText;
        }

        protected override void ImportScore()
        {
            // Spaces, line breaks, tabs and straight quotes are stripped only from the ends of
            // page-word text below.
            char[] trim = { ' ', '\n', '\r', '\t', '"', '\'' };
            var credits = new Credits { Context = Context, Id = Score.Id };
            // The reading-options title is added before the document's own title.
            credits.AddTitle(ReadingOptions?.Title);
            credits.AddTitle(Document.Title);
            var composerMetadata = new List<string>();
            var lyricistMetadata = new List<string>();
            var collaboratorMetadata = new List<string>();
            var instrumentalists = new List<string>();
            if (Document.Partwise.Identification != null)
            {
                foreach (Creator creator in Document.Partwise.Identification.Creator)
                {
                    // Composer and arranger creators become the fallback creator names for the
                    // composer text at the end.
                    if (creator.Type is "composer" or "arranger")
                    {
                        collaboratorMetadata.Add(creator.Value);
                    }

                    // Lyricist creators are collected in this list, which later supplies the
                    // creator names for the lyricist text.
                    if (creator.Type == "lyricist")
                    {
                        instrumentalists.Add(creator.Value);
                    }

                    // Creator metadata is the normalized credit; printed credit text may carry extra glyphs.
                    if (creator.Type == "composer")
                    {
                        // Only composer creators are added as artists here; unknown types are only
                        // logged, not credited.
                        credits.AddArtist(CreditType.Composer, creator.Value);
                    }
                    else if (creator.Type is "lyricist" or "arranger")
                    {
                        // these are credited only through the composer and lyricist text
                    }
                    else ZContexts.Warning(Log, "[CREDIT] unknown creator type '{type}': {val}", creator.Type, creator.Value);
                }
            }

            var otherCredits = new List<string>();
            foreach (Credit credit in Document.Partwise.Credit)
            {
                string value = credit.CreditWords?.Value;
                // Credits with no words or only whitespace are skipped, so their types are never
                // examined.
                if (string.IsNullOrWhiteSpace(value)) continue;
                foreach (Generated.CreditType type in credit.CreditType)
                {
                    // Lowercasing makes the type match case-insensitive; a credit with several
                    // types is handled once per type.
                    string tt = type.Value.ToLowerInvariant();
                    switch (tt)
                    {
                        case "title":
                        {
                            credits.AddTitle(value);
                            break;
                        }
                        case "subtitle":
                        {
                            credits.AddSubtitle(value);
                            break;
                        }
                        case "composer":
                        {
                            credits.AddArtist(Veldetro.Core.Songs.SongCredits.CreditType.Composer, value);
                            // Typed composer and arranger words both feed the printed composer
                            // text.
                            composerMetadata.Add(value);
                            break;
                        }
                        case "arranger":
                        {
                            credits.AddArtist(Veldetro.Core.Songs.SongCredits.CreditType.Arranger, value);
                            composerMetadata.Add(value);
                            break;
                        }
                        case "lyricist":
                        {
                            credits.AddArtist(Veldetro.Core.Songs.SongCredits.CreditType.Lyricist, value);
                            lyricistMetadata.Add(value);
                            break;
                        }
                        case "rights":
                        {
                            // Rights words are kept apart and later joined ahead of the
                            // identification rights.
                            otherCredits.Add(value);
                            break;
                        }
                        default:
                        {
                            ZContexts.Warning(Log, "[CREDIT] unknown type '{type}': {val}", tt, value);
                            break;
                        }
                    }
                }
            }

            // Untyped page-1 word credits near the top of the page: right-justified lines are composer
            // credits, left-justified lines lyricist credits, and centered lines supply a title when none
            // is declared.
            string centeredTitle = null;
            var composerCredits = new List<string>();
            var lyricistCredits = new List<string>();
            var pageCredits = new List<(CreditType, string)>();
            // Only untyped page-1 credits with a vertical position count; a missing page is
            // treated as page 1. Sorting by DefaultY descending puts the highest line first, as
            // MusicXML measures credit positions up from the page bottom.
            var creditLines = Document.Partwise.Credit
                .Where(c => c.Page.GetValueOrDefault(1) == 1 && !c.CreditType.Any()
                    && c.CreditWords?.DefaultY != null && !string.IsNullOrWhiteSpace(c.CreditWords.Value))
                .OrderByDescending(c => c.CreditWords.DefaultY).ToList();
            if (creditLines.Any())
            {
                // The highest line sets the reference for the 75% cutoff below.
                decimal pageTop = creditLines.First().CreditWords.DefaultY!.Value;
                foreach (Credit creditLine in creditLines)
                {
                    CreditWords words = creditLine.CreditWords;
                    string text = words.Value.Trim(trim);
                    // Example: with pageTop 1000, lines below y 750 or longer than 160 characters
                    // are ignored.
                    if (words.DefaultY!.Value < pageTop * 0.75m || text.Length > 160) continue;
                    string justify = words.Justify?.ToLowerInvariant();
                    if (justify == "right")
                    {
                        // Right- and left-justified lines are collected here whatever their
                        // length, but they reach pageCredits only when short and single-line.
                        composerCredits.Add(text);
                    }
                    else if (justify == "left")
                    {
                        lyricistCredits.Add(text);
                    }

                    // Only lines of at most 80 characters with no inner line break can become
                    // artist credits or titles.
                    if (text.Length <= 80 && !text.Contains('\n'))
                    {
                        if (justify == "right")
                        {
                            pageCredits.Add((CreditType.Composer, text));
                        }
                        else if (justify == "left")
                        {
                            pageCredits.Add((CreditType.Lyricist, text));
                        }
                        // A centered line becomes the title when none is declared; otherwise the first line
                        // that differs from the known titles is kept as a subtitle fallback.
                        else if (!credits.Titles.Any())
                        {
                            credits.AddTitle(text);
                        }
                        else if (!credits.Titles.Any(t => string.Equals(t, text.ToProperTitle(), StringComparison.OrdinalIgnoreCase))
                            && centeredTitle == null)
                        {
                            centeredTitle = text;
                        }
                    }
                }
            }

            // Titles are assigned to the score before the subtitle fallback and the page-credit
            // artists are added.
            credits.AssignToScore(Score, Document.DefaultTitle);
            if (string.IsNullOrWhiteSpace(Score.Subtitle) && centeredTitle != null)
            {
                // The fallback subtitle is cut to its first 128 characters.
                Score.Subtitle = centeredTitle.Length > 128 ? centeredTitle[..128] : centeredTitle;
            }

            // Page-word credits for roles the metadata did not credit.
            foreach ((CreditType type, string text) in pageCredits)
            {
                // A page-word credit is added only when no artist of that role exists yet, whether
                // from metadata, typed credits or an earlier page credit.
                if (!credits.ArtistCredits.Any(a => a.Type == type))
                {
                    credits.AddArtist(type, text);
                }
            }

            // Typed composer or arranger words win; the right-justified page lines are used only
            // when there are none.
            credits.ComposerText = CreditText(composerMetadata.Any() ? composerMetadata : composerCredits, collaboratorMetadata);
            credits.LyricistText = CreditText(lyricistMetadata.Any() ? lyricistMetadata : lyricistCredits, instrumentalists);
            // A missing Identification contributes no rights, leaving only the typed rights
            // credits.
            credits.Rights = Credits.JoinCreditText(otherCredits.Concat(Document.Partwise.Identification?.Rights.Select(r => r.Value) ?? Enumerable.Empty<string>()), "\n");

            // A skill level in the reading options overrides the score's own.
            if (ReadingOptions?.Skill is { } skill)
            {
                Score.SkillLevel = skill;
            }

            // Part-list entries are keyed by id; duplicate ids make ToDictionary throw.
            var data = Document.Partwise.PartList.Children.Where(c => c is Generated.ScorePart)
                .Cast<Generated.ScorePart>().ToDictionary(p => p.Id, p => p);
            ScorePart previousPart = null;
            int index = 0;
            foreach (PartPartwise mPart in Document.Partwise.Part)
            {
                // A part whose id is absent from the part list makes the lookup throw; a missing
                // score instrument leaves the name null and the type Unknown.
                var scorePart = data[mPart.Id].Children.FirstOrDefault(d => d is ScoreInstrument) as ScoreInstrument;
                InstrumentType type = InstrumentTypes.FromString(scorePart?.InstrumentName.Value, InstrumentType.Unknown);
                // Existing score parts are reused by position, so the Nth document part updates
                // the Nth score part.
                bool isExisting = Score.Parts.Count > index;
                ScorePart part = isExisting ? Score.Parts[index] : Score.CreatePart(type);
                if (previousPart != null)
                {
                    // Each part inherits the previous part's key signature at position 0 and its
                    // tempos before its own conversion.
                    part.SetKeySignature(0, previousPart.GetKeySignature(0));
                    foreach (ScoreTempo tempo in previousPart.Tempos)
                    {
                        part.SetTempo(tempo);
                    }
                }

                if (part.Instrument == InstrumentType.Unknown)
                {
                    // Unknown instruments are recorded in the import details rather than stopping
                    // the import.
                    Imported.AddDetails("Part", "Unknown instrument: " + scorePart?.InstrumentName.Value);
                }

                // The previous part is handed to the part converter as well, and the result
                // replaces the reused part or is appended to the score's parts.
                var converted = new MusicXmlPartConverter(Context, part, mPart, this, previousPart).Convert();
                // The converted part takes the reused part's slot, keeping the part order aligned
                // with the document.
                if (isExisting) Score.Parts[index] = converted;
                else Score.Parts.Add(converted);
                // The next iteration receives the part object passed to the converter, not the
                // returned one.
                previousPart = part;
                index++;
            }
        }
    }
}
