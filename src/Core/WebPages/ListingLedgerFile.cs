using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// The directory-listing ledger document.
    /// </summary>
    public class ListingLedgerFile
    {
        /// <summary>The document version.</summary>
        public int Version { get; set; }

        /// <summary>The directory listings in file order.</summary>
        public List<ListingEntry> Listings { get; set; } = new List<ListingEntry>();
    }
}
