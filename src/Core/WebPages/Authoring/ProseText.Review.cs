using System.Linq;

namespace Veldetro.Core.WebPages.Authoring {
    public static partial class ProseText {
        /// <summary>
        /// A line reads as prose when it holds at least <see cref="MinReviewWords"/> words.
        /// </summary>
        public static bool IsProseLine(string line) => Words(line).Count >= MinReviewWords;

        /// <summary>
        /// English syllables: vowel groups, less a silent final "e", plus the "io"/"ia" pairs said
        /// as two.
        /// </summary>
        public static int Syllables(string word) {
            var w = new string((word ?? string.Empty).ToLowerInvariant().Where(char.IsLetter).ToArray());
            if (w.Length == 0) return 0;
            int count = VowelGroup.Matches(w).Count + Diphthong.Matches(w).Count;
            // "make" has one syllable, "table" two: a final "le" after a consonant is said.
            if (w.Length > 2 && w.EndsWith("e") && !IsVowel(w[w.Length - 2])
                && !(w.EndsWith("le") && !IsVowel(w[w.Length - 3])))
                count--;
            return count < 1 ? 1 : count;
        }

        /// <summary>
        /// Spanish syllables: each run of vowels is one syllable, or one per strong vowel in it
        /// (a, e, o and an accented í or ú), since two strong vowels stand apart.
        /// </summary>
        public static int SpanishSyllables(string word) {
            var run = new Run();
            foreach (char c in (word ?? string.Empty).ToLowerInvariant()) {
                if (IsSpanishVowel(c)) {
                    run.run++;
                    if ("aeoáéóíú".IndexOf(c) >= 0) run.strong++;
                } else {
                    Flush(ref run);
                }
            }
            Flush(ref run);
            return run.count < 1 ? 1 : run.count;
        }
    }
}
