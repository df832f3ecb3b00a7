namespace Veldetro.Core.WebPages.Generators {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    /// <summary>What each page earned.</summary>
    public class PageWeight {
        /// <summary>The file the weights are stored in.</summary>
        public const string FileName = "page-weights.csv";

        /// <summary>The header row.</summary>
        public const string Header = "page,real_referring_domains,impressions,position";

        /// <summary>The page the weight belongs to.</summary>
        public string PageId { get; set; } = "";

        /// <summary>How many distinct domains link to this page.</summary>
        public int RealReferringDomains { get; set; }

        /// <summary>The number of times the page has been shown in search.</summary>
        public int Impressions { get; set; }

        /// <summary>The page's average position.</summary>
        public double Position { get; set; }

        /// <summary>How much the page has earned, on one scale.</summary>
        /// <remarks>
        /// A referring domain counts ten; impressions count on a log scale, so even a
        /// thousand impressions weigh less than one linking domain.
        /// </remarks>
        public double Earned => (RealReferringDomains * 10) + Math.Log(1 + Impressions);

        /// <summary>
        /// Writes the header, then one line per row sorted by page id with ordinal comparison, so
        /// the same rows always give the same text. Position uses the invariant culture so a
        /// decimal comma never splits a column. Page ids are written as they are, and an id holding
        /// a comma would shift the later columns when read back.
        /// </summary>
        static public string Format(IEnumerable<PageWeight> rows) {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Header);
            foreach (var row in rows.OrderBy(r => r.PageId, StringComparer.Ordinal)) {
                sb.Append(row.PageId).Append(',')
                  .Append(row.RealReferringDomains).Append(',')
                  .Append(row.Impressions).Append(',')
                  .Append(row.Position.ToString("G", CultureInfo.InvariantCulture))
                  .Append('\n');
            }
            return sb.ToString();
        }

        /// <summary>Keyed by page id, compared without case.</summary>
        static public Dictionary<string, PageWeight> Parse(IEnumerable<string> lines) {
            // Case-insensitive keys mean ids differing only in case share one entry, and the later
            // line replaces the earlier one.
            var result = new Dictionary<string, PageWeight>(StringComparer.OrdinalIgnoreCase);
            bool first = true;
            foreach (var raw in lines) {
                var line = raw.Trim();
                if (line.Length == 0) {
                    continue;
                }
                // Only the first non-blank line can be a header, and it is dropped only if it
                // starts with "page". A first line that does not is parsed as data.
                if (first) {
                    first = false;
                    if (line.StartsWith("page", StringComparison.OrdinalIgnoreCase)) {
                        continue;
                    }
                }
                // Any line with fewer than four columns, or with a count or position that fails to
                // parse, is skipped without an error. Extra columns past the fourth are ignored.
                var cols = line.Split(',');
                if (cols.Length < 4) {
                    continue;
                }
                // Leading and trailing slashes are removed, so "/a/b/" and "a/b" name the same
                // page.
                var page = cols[0].Trim().Trim('/');
                if (page.Length == 0) {
                    continue;
                }
                if (!int.TryParse(cols[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int rd)) {
                    continue;
                }
                if (!int.TryParse(cols[2].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int imp)) {
                    continue;
                }
                if (!double.TryParse(cols[3].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double pos)) {
                    continue;
                }
                result[page] = new PageWeight {
                    PageId = page,
                    RealReferringDomains = rd,
                    Impressions = imp,
                    Position = pos,
                };
            }
            return result;
        }
    }
}
