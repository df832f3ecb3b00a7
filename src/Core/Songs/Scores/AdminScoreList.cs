using System.Collections.Generic;
using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// One page of the admin score list; NextCursor continues it and is null on the last page.
    /// </summary>
    public class AdminScoreList : TransientObject
    {
        public List<AdminScoreRow> Entries { get; set; } = new List<AdminScoreRow>();

        public int TotalMatching { get; set; }

        public string NextCursor { get; set; }

        public string SearchKind { get; set; }
    }
}
