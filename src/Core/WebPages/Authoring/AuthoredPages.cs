using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>
    /// The ledgers of pages: <c>_authored.txt</c> holds the pages <c>author --new</c> brought
    /// into existence, <c>_taught.txt</c> the finished lessons.
    /// </summary>
    public static class AuthoredPages
    {
        public const string LedgerFn = "_authored.txt";
        public const string TaughtLedgerFn = "_taught.txt";

        /// <summary>
        /// The ids a ledger holds, blank lines and <c>#</c> comments dropped.
        /// </summary>
        public static List<string> Load(string webPagesDir, string ledgerFn = LedgerFn)
        {
            // A missing ledger reads as empty instead of failing.
            string ledger = Path.Combine(webPagesDir, ledgerFn);
            if (!File.Exists(ledger)) return new List<string>();
            // Lines are trimmed before the "#" test, so indented comments are dropped too.
            // Duplicates and order are kept.
            return File.ReadAllLines(ledger).Select(l => l.Trim())
                .Where(l => l.Length > 0 && !l.StartsWith("#")).ToList();
        }

        /// <summary>
        /// The finished lessons (<see cref="TaughtLedgerFn"/>).
        /// </summary>
        public static List<string> LoadTaught(string webPagesDir)
            => Load(webPagesDir, TaughtLedgerFn);
    }
}
