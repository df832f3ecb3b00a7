/*
 * Loads the keyword CSV into candidates. Parse splits the text into rows of fields, honouring
 * quoted fields. Read maps header names to column positions and builds one candidate for each row
 * that has a keyword. A missing file throws; an empty or header-only file yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Veldetro.Core.WebPages.Generators
{
    static class KeywordCsv
    {
        /// <summary>
        /// Proper CSV, not split(','): quoted fields may contain commas.
        /// </summary>
        public static List<KeywordCandidate> Read(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Keyword universe is missing", path);

            var rows = Parse(File.ReadAllText(path));
            // The first row is the header, so one row or fewer means no data.
            if (rows.Count <= 1)
                return new List<KeywordCandidate>();

            var header = new Dictionary<string, int>(StringComparer.Ordinal);
            // Header names are trimmed; if a name repeats, its last column wins.
            for (var i = 0; i < rows[0].Count; i++)
                header[rows[0][i].Trim()] = i;

            // An absent column maps to -1, which Cell turns into null, so a missing column reads
            // as empty in every row.
            int Col(string name) => header.TryGetValue(name, out var index) ? index : -1;

            var keywordCol = Col("Keyword");
            var volumeCol = Col("Volume");
            var difficultyCol = Col("KD %");
            var assignedCol = Col("Assigned Page");
            var existingCol = Col("Existing Page");

            var universe = new List<KeywordCandidate>();
            foreach (var row in rows.Skip(1))
            {
                var keyword = Cell(row, keywordCol);
                // Rows with a blank keyword cell are skipped entirely.
                if (keyword == null)
                    continue;
                // Keywords are lower-cased here, which Rank's lower-case ordinal matching relies
                // on. Unparsable volume or difficulty becomes 0. The assigned page falls back to
                // the Existing Page column and loses its leading slash.
                universe.Add(new KeywordCandidate
                {
                    Keyword = keyword.ToLowerInvariant(),
                    Volume = int.TryParse(Cell(row, volumeCol), out var v) ? v : 0,
                    Difficulty = int.TryParse(Cell(row, difficultyCol), out var d) ? d : 0,
                    AssignedPage = (Cell(row, assignedCol) ?? Cell(row, existingCol))?.TrimStart('/'),
                    Cluster = Cell(row, Col("Cluster")),
                });
            }
            return universe;
        }

        /// <summary>
        /// Character state machine. Inside quotes, a doubled quote yields one literal quote and
        /// commas and newlines are kept. Outside quotes, a quote opens quoted mode even mid-field,
        /// a comma ends a field, \r is dropped, and \n ends the row.
        /// </summary>
        static List<List<string>> Parse(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var field = new StringBuilder();
            var inQuotes = false;

            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (inQuotes)
                {
                    if (c == '"')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '"')
                        {
                            field.Append('"');
                            i++;
                        }
                        else
                        {
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        field.Append(c);
                    }
                    continue;
                }

                switch (c)
                {
                    case '"':
                        inQuotes = true;
                        continue;
                    case ',':
                        row.Add(field.ToString());
                        field.Clear();
                        continue;
                    case '\r':
                        continue;
                    case '\n':
                        row.Add(field.ToString());
                        field.Clear();
                        rows.Add(row);
                        row = new List<string>();
                        continue;
                }
                field.Append(c);
            }

            // Keeps a final row that has no trailing newline; a file ending in \n adds no empty
            // row.
            if (field.Length > 0 || row.Count > 0)
            {
                row.Add(field.ToString());
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// Returns null for an out-of-range index or a blank cell, otherwise the trimmed text.
        /// </summary>
        internal static string? Cell(List<string> row, int i)
        {
            if (i < 0 || i >= row.Count || string.IsNullOrWhiteSpace(row[i]))
                return null;
            return row[i].Trim();
        }
    }
}
