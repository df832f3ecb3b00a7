using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs.SongCredits
{
    [Table("CreditTos")]
    public class CreditTo : ModelId
    {
        public CreditType Type { get; set; }

        [MaxLength(255)]
        public string? Name { get; set; }

        public Artist? Artist { get; set; }

        [MaxLength(128)]
        public string? ArtistId { get; set; }


        [NotMapped] // since 'Name' already exists
        [OutputIgnore]
        public string DisplayName => Artist?.Name ?? Name;


        public Credits? Credits { get; set; }

        [MaxLength(128)]
        public string? CreditsId { get; set; }


        public override string ToString() => $"<{Type}={Name} />";
    }

    [Table("Credits")]
    public partial class Credits : ModelId
    {

        private List<string>? _titles;

        [NotMapped]
        public List<string> Titles
        {
            // A null column means an empty list, and the list is cached on first read.
            get => _titles ?? (_titles = TitleArr == null ?
                new List<string>() : Packing.UnpackList<string>(TitleArr, ","));
            set
            {
                // An empty list is stored as null, matching the getter's null check.
                TitleArr = value.Any() ? Packing.PackList(value, ",") : null;
                _titles = value;
            }
        }


        [Column("Titles")]
        [MaxLength(2000)]
        string? TitleArr { get; set; }

        private List<string>? _subtitles;

        [NotMapped]
        public List<string> Subtitles
        {
            get => _subtitles ?? (_subtitles = SubtitleArr == null ?
                new List<string>() : Packing.UnpackList<string>(SubtitleArr, ","));
            set
            {
                SubtitleArr = value.Any() ? Packing.PackList(value, ",") : null;
                _subtitles = value;
            }
        }

        [Column("Subtitles")]
        [MaxLength(2000)]
        string? SubtitleArr { get; set; }

        public const int MaxCreditTextLength = 500;

        /// <summary>
        /// A playable text string in the format:
        ///
        ///     composed by john doe
        ///     composed by john doe, city conservatory
        ///     w. and m. by jane roe
        ///     by john doe
        ///     words by jane roe, music by john doe and alex poe
        /// </summary>
        [MaxLength(MaxCreditTextLength)]
        public string? ComposerText { get; set; }


        /// <summary>
        /// A playable text string in the format:
        ///
        ///     w. and m. by jane roe
        ///     words composed by john doe, alex poe
        /// </summary>
        [MaxLength(MaxCreditTextLength)]
        public string? LyricistText { get; set; }

        [MaxLength(MaxCreditTextLength)]
        public string? Rights { get; set; }

        /// <summary>
        /// Concatenate up to 'MaxCreditTextLength' characters.
        /// </summary>
        public static string? JoinCreditText(IEnumerable<string> lines, string separator)
        {
            // Blank lines are dropped and literal "\n" sequences become spaces before whitespace
            // is collapsed. Duplicates are removed after cleaning, so lines that differ only in
            // spacing merge.
            string str = string.Join(separator,
                lines.Where(l => !string.IsNullOrWhiteSpace(l))
                    .Select(l => CleanUpText(l.Replace("\\n", " "))).Distinct());

            if (string.IsNullOrWhiteSpace(str))
                return null;

            // Cut to MaxArtistLength's sibling limit MaxCreditTextLength; with 520 characters the
            // last 20 are lost, possibly mid-word.
            return str.Length <= MaxCreditTextLength ? str : str.Substring(0, MaxCreditTextLength);
        }

        /// <summary>
        /// A slug for the primary artist
        /// </summary>
        [MaxLength(Artist.MaxArtistLength)]
        public string? PrimaryArtistSlug { get; set; }

        [MaxLength(Artist.MaxArtistLength)]
        public string? PrimaryArtistName { get; set; }

        /// <summary>
        /// Get the 'named' artists who have been attributed as having composed (or for some reason arranged) this score
        /// </summary>
        /// <returns></returns>
        [ApiFormat]
        public Task<CreditTo[]> GetArtistCredits() => this.ResolveArray<CreditTo>(Id, nameof(ArtistCredits), nameof(CreditTo.CreditsId));

        [ApiParent(nameof(Credits), null, ApiDeleteBehavior.Cascade)]
        public List<CreditTo> ArtistCredits { get; set; } = new List<CreditTo>();

        public Score? Score { get; set; }

        [MaxLength(128)]
        public string? ScoreId { get; set; }


        private static string CleanUpText(string text)
        {
            return Regex.Replace(text, @"\s+", " ").Trim();
        }

        /// <summary>
        /// Titles are packed with "," between them, so a comma would split one title in two.
        /// </summary>
        private static string Heading(string text)
        {
            return CleanUpText(text.Replace("\\n", " ").Replace(',', ' '));
        }

        public void AddTitle(string title)
        {
            if (title == null)
                return;

            // Compared after Heading, so two inputs that normalise the same are added once.
            title = Heading(title);

            if (string.IsNullOrWhiteSpace(title))
                return;

            if (Titles.Any(tt => tt == title))
                return;

            // A new list is assigned so the setter repacks TitleArr.
            Titles = Titles.Append(title).ToList();
        }

        public void AddSubtitle(string subtitle)
        {
            if (subtitle == null)
                return;

            subtitle = Heading(subtitle);

            if (string.IsNullOrWhiteSpace(subtitle))
                return;

            if (Subtitles.Any(tt => tt == subtitle))
                return;

            Subtitles = Subtitles.Append(subtitle).ToList();
        }

        private static CreditType? ParseCreditType(string t)
        {
            t = t.ToLowerInvariant();

            if (t == "words" || t == "lyrics" || t == "lyric")
                return CreditType.Lyricist;

            // Only a fixed word set is recognised; anything else yields null and the caller keeps
            // its current type.
            if (t == "music" || t == "composed" || t == "written")
                return CreditType.Composer;

            if (t == "arrangement" || t == "arranged")
                return CreditType.Arranger;

            return null;
        }

        //
        // composer credits vary widely: copyright notices, arrangers, editors, publishers.
        // complex credit names like these cannot be associated reliably, but
        // are still applied to the credit list here
        //
        public static List<(CreditType type, string name)> ParseCreditText(CreditType type, string name)
        {
            // The text is lower-cased here, so every name comes back in the casing set by
            // ExpandCreditNames, never the original.
            name = CleanUpText(name).ToLowerInvariant();

            if (name.StartsWith("by "))
                name = name.Substring(3);

            // The text alternates role and names around " by ". "words by jane roe, music by john
            // doe" splits into ["words", "jane roe, music", "john doe"]: the first part is a role and
            // each later part holds names, possibly followed by the next role.
            List<string> parts = name.Split(" by ").ToList();
            List<(CreditType type, string name)> credits = new List<(CreditType type, string name)>();

            // Each part after the first is a names part; a single part is handled after the loop.
            int cnt = parts.Count - 1;

            for (int i = 0; i < cnt; i++)
            {
                List<string> comp = parts[i + 1].Split(" ").ToList();

                CreditType? nextType = null;
                CreditType creditType = type;

                if (comp.Count > 1)
                {
                    // The last word of a name part may be the next role, as "music" in "jane roe,
                    // music". It is stripped off and carried forward as the type for the following
                    // pair.
                    nextType = ParseCreditType(comp[comp.Count - 1]);

                    if (nextType != null)
                    {
                        creditType = nextType.Value;
                        comp.RemoveAt(comp.Count - 1);
                    }
                }

                string names = string.Join(" ", comp);

                if (i == 0)
                {
                    foreach (string part in SplitEnglishList(parts[i].ToLowerInvariant()))
                    {
                        credits.AddRange(
                            ExpandCreditNames(ParseCreditType(part).GetValueOrDefault(type),
                                names));
                    }
                }
                else
                    credits.AddRange(ExpandCreditNames(type, names));

                type = creditType;
            }

            // With plain "john doe", parts has one entry, the loop is skipped, and the whole text
            // becomes credits of the given type.
            if (cnt == 0)
                credits.AddRange(ExpandCreditNames(type, parts[parts.Count - 1]));

            return credits;
        }

        public List<CreditTo> AddArtist(CreditType type, string name)
        {
            List<CreditTo> list = new List<CreditTo>();

            foreach ((CreditType creditType, string name2) in ParseCreditText(type, name))
            {
                // Year entries are never matched against known artists.
                WellKnownArtist? wka = creditType == CreditType.Year
                    ? null
                    : WellKnownArtist.FindArtist(name2);

                list.Add(AddArtistCredit(creditType, name2, wka));
            }

            return list;
        }

        public CreditTo EnsurePrimaryArtistCredit(Artist artist, CreditType type = CreditType.Composer)
        {
            PrimaryArtistSlug = artist.Id;
            PrimaryArtistName = artist.Name;

            // Repeated calls with the same artist and type reuse the existing credit, though the
            // primary fields are always overwritten.
            CreditTo? credit = ArtistCredits.FirstOrDefault(c => c.Type == type && c.ArtistId == artist.Id);

            if (credit != null)
                return credit;

            return AddArtistCredit(type, artist);
        }

        private CreditTo AddArtistCredit(CreditType type, string name, WellKnownArtist? wka)
        {
            // Only the first well-known artist credited becomes primary; later ones do not replace
            // it.
            PrimaryArtistSlug ??= wka?.Id;
            PrimaryArtistName ??= wka?.PreferredName;

            // Deduplicated by type and the given name. A well-known match stores the artist's
            // title instead, so a later identical call may not find the earlier credit.
            CreditTo? credit = ArtistCredits.FirstOrDefault(c => c.Type == type && c.Name == name);

            if (credit != null)
                return credit;

            CreditTo result = AddArtistCredit(type, wka);

            if (wka == null)
                result.Name = name;

            return result;
        }

        private CreditTo AddArtistCredit(CreditType type, IIAmArtist? artist)
        {
            CreditTo credit = CreateChildModelId<CreditTo>();
            credit.Type = type;

            if (artist != null)
            {
                credit.ArtistId = artist.Id;
                credit.Name = artist.Title;

                if (artist is Artist sArtist)
                    credit.Artist = sArtist;
            }

            ArtistCredits.Add(credit);
            return credit;
        }

        private static List<(CreditType type, string name)> ExpandCreditNames(CreditType type, string name)
        {
            List<(CreditType type, string name)> retValue = new List<(CreditType type, string name)>();

            foreach (string part in SplitEnglishList(name))
            {
                string? year = ParseYear(part);
                // A part that parses as a year becomes a Year credit holding that number. "c.
                // 1847" gives "1847".
                CreditType newType = year == null ? type : CreditType.Year;
                year ??= part.ToLowerInvariant().ToProperTitle();
                string content = year;

                retValue.Add((newType, content));
            }

            return retValue;
        }

        private static string? ParseYear(string v)
        {
            v = v.ToLowerInvariant();
            // e.g. c. 1847
            if (v.StartsWith("c."))
                v = v.Substring(2);

            v = v.Trim();

            if (int.TryParse(v, out int y))
                return y.ToString();

            return null;
        }

        // "a, b and c" -> new List<string> { "a", "b", "c" }
        private static List<string> SplitEnglishList(string val)
        {
            val = val.Trim();
            // replace "a and b" with "a, b"
            val = Regex.Replace(val, @"\s*(,)?\s+(and|or|&)\s+", ", ", RegexOptions.IgnoreCase);
            return val.Split(',').Select(p => p.Trim()).Where(p => !string.IsNullOrEmpty(p)).Distinct().ToList();
        }

        public void AssignToScore(Score score, string? defaultTitle = null)
        {
            score.Credits = this;
            ScoreId = score.Id;
            Score = score;

            if (string.IsNullOrWhiteSpace(score.Title) && Titles.Any())
            {
                string t = Titles.First();
                // Titles are cut to 128 characters when copied, but the subtitle fallback below is
                // not.
                score.Title = t.Length > 128 ? t.Substring(0, 128) : t;
            }

            if (string.IsNullOrWhiteSpace(score.Subtitle) && Subtitles.Any())
            {
                string t = Subtitles.First();
                score.Subtitle = t.Length > 128 ? t.Substring(0, 128) : t;
            }

            // because we don't want slug to be 'unknown'
            if (string.IsNullOrWhiteSpace(score.Title))
            {
                // Falls back from subtitle to defaultTitle to "Unknown" so the score always gets a
                // title before UpdateSlug.
                if (Subtitles.Any())
                    score.Title = Subtitles.First();
                else if (!string.IsNullOrWhiteSpace(defaultTitle))
                    score.Title = defaultTitle;
                else
                {
                    ZContexts.Warning(Log, $"[SCORE] no title found for {{credits}}", this);
                    score.Title = "Unknown";
                }
            }


            // When no well-known artist was matched, the first credit's name becomes primary. This
            // may be a Year credit or null.
            if (string.IsNullOrWhiteSpace(PrimaryArtistName))
            {
                PrimaryArtistName = ArtistCredits.FirstOrDefault()?.Name;
                PrimaryArtistSlug = PrimaryArtistName?.Slugify();
            }

            // Runs last, so the slug sees the final title and credits.
            score.UpdateSlug();
        }

        /// <summary>
        /// Will be a composer if their is no detectable type.
        /// </summary>
        /// <param name="score"></param>
        /// <param name="wka"></param>
        /// <returns></returns>
        public static Credits ApplyToScore(Score score, WellKnownArtist wka)
        {
            // The credits take the score's id, giving one Credits row per score.
            Credits credits = new Credits {Context = score.Context, Id = score.Id};
            credits.AddArtistCredit(CreditType.Composer, wka.ProperName, wka);
            credits.AssignToScore(score);
            return credits;
        }

        public override string ToString()
            => $"<Credits {PrimaryArtistName} {string.Join("|", Titles.Union(Subtitles))} >" +
               $"{string.Join(", ", ArtistCredits)}" +
               $"</Credits>";
    }
}
