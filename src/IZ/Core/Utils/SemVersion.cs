using System;
using System.Globalization;

namespace IZ.Core.Utils
{
    /// <summary>
    /// A major.minor.patch version; a pre-release or build suffix is kept but not compared.
    /// </summary>
    public class SemVersion : IComparable<SemVersion>
    {
        public SemVersion(int major, int minor = 0, int patch = 0, string suffix = null)
        {
            Major = major;
            Minor = minor;
            Patch = patch;
            Suffix = suffix;
        }

        public int Major { get; set; }

        public int Minor { get; set; }

        public int Patch { get; set; }

        public string Suffix { get; set; }

        /// <summary>
        /// Reads "1", "1.2" or "1.2.3", with an optional "-..." or "+..." suffix.
        /// </summary>
        public static SemVersion Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) throw new FormatException("Empty version");
            var core = text.Trim().TrimStart('v', 'V');
            string suffix = null;
            var cut = core.IndexOfAny(new[] { '-', '+' });
            if (cut >= 0)
            {
                suffix = core.Substring(cut);
                core = core.Substring(0, cut);
            }
            var parts = core.Split('.');
            if (parts.Length > 3) throw new FormatException("Not a version: " + text);
            var nums = new int[3];
            for (var i = 0; i < parts.Length; i++)
            {
                if (!int.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out nums[i])) throw new FormatException("Not a version: " + text);
            }
            return new SemVersion(nums[0], nums[1], nums[2], suffix);
        }

        public int CompareTo(SemVersion other)
        {
            if (other is null) return 1;
            var ret = Major.CompareTo(other.Major);
            if (ret == 0) ret = Minor.CompareTo(other.Minor);
            return ret == 0 ? Patch.CompareTo(other.Patch) : ret;
        }

        public static bool operator <(SemVersion a, SemVersion b) => Comparer(a, b) < 0;

        public static bool operator >(SemVersion a, SemVersion b) => Comparer(a, b) > 0;

        public static bool operator <=(SemVersion a, SemVersion b) => Comparer(a, b) <= 0;

        public static bool operator >=(SemVersion a, SemVersion b) => Comparer(a, b) >= 0;

        public override string ToString() => $"{Major}.{Minor}.{Patch}{Suffix}";

        private static int Comparer(SemVersion a, SemVersion b) => a is null ? (b is null ? 0 : -1) : a.CompareTo(b);
    }
}
