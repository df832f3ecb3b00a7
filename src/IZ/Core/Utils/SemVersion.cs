/*
 * Turns version text into a SemVersion and orders versions by major, minor and patch. Parse strips
 * an optional leading "v", splits off "+metadata" and then "-pre-release", and reads up to three
 * dot-separated numbers. CompareTo does the ordering, and the comparison operators go through the
 * static Comparer so that either side may be null.
 */
using System;
using System.Globalization;

namespace IZ.Core.Utils
{
    /// <summary>
    /// A major.minor.patch version with an optional pre-release ("-beta.1") and build metadata
    /// ("+42"); neither is compared.
    /// </summary>
    public class SemVersion : IComparable<SemVersion>
    {
        public SemVersion(int major, int minor = 0, int patch = 0, string prerelease = null, string metadata = null)
        {
            Major = major;
            Minor = minor;
            Patch = patch;
            Prerelease = prerelease;
            Metadata = metadata;
        }

        public int Major { get; set; }

        public int Minor { get; set; }

        public int Patch { get; set; }

        public string Prerelease { get; set; }

        public string Metadata { get; set; }

        /// <summary>
        /// Reads "1", "1.2" or "1.2.3", then the optional "-pre-release" and "+metadata".
        /// </summary>
        public static SemVersion Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) throw new FormatException("Empty version");
            // TrimStart drops every leading "v" or "V", so "v1.2.3" becomes "1.2.3".
            var core = text.Trim().TrimStart('v', 'V');
            string metadata = null;
            string prerelease = null;
            // Metadata is cut off before the dash is looked for, so a dash inside metadata stays
            // there: "1.0-rc+build-7" gives pre-release "rc" and metadata "build-7".
            var plus = core.IndexOf('+');
            if (plus >= 0)
            {
                metadata = core.Substring(plus + 1);
                core = core.Substring(0, plus);
            }
            // Only the first dash splits, so "1.0.0-beta-2" gives pre-release "beta-2".
            var dash = core.IndexOf('-');
            if (dash >= 0)
            {
                prerelease = core.Substring(dash + 1);
                core = core.Substring(0, dash);
            }
            var parts = core.Split('.');
            if (parts.Length > 3) throw new FormatException("Not a version: " + text);
            // Parts that are not given stay 0, so "1.2" reads as 1.2.0.
            var nums = new int[3];
            for (var i = 0; i < parts.Length; i++)
            {
                // NumberStyles.None rejects signs, spaces and empty parts ("1..2"), and TryParse
                // fails on values beyond int.
                if (!int.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out nums[i])) throw new FormatException("Not a version: " + text);
            }
            return new SemVersion(nums[0], nums[1], nums[2], prerelease, metadata);
        }

        public int CompareTo(SemVersion other)
        {
            // Any version sorts above null.
            if (other is null) return 1;
            var ret = Major.CompareTo(other.Major);
            if (ret == 0) ret = Minor.CompareTo(other.Minor);
            return ret == 0 ? Patch.CompareTo(other.Patch) : ret;
        }

        public static bool operator <(SemVersion a, SemVersion b) => Comparer(a, b) < 0;

        public static bool operator >(SemVersion a, SemVersion b) => Comparer(a, b) > 0;

        public static bool operator <=(SemVersion a, SemVersion b) => Comparer(a, b) <= 0;

        public static bool operator >=(SemVersion a, SemVersion b) => Comparer(a, b) >= 0;

        public override string ToString() =>
            $"{Major}.{Minor}.{Patch}" + (Prerelease == null ? "" : "-" + Prerelease) + (Metadata == null ? "" : "+" + Metadata);

        /// <summary>
        /// A null left side sorts below any version and equals another null, so no operator calls
        /// CompareTo on null.
        /// </summary>
        private static int Comparer(SemVersion a, SemVersion b) => a is null ? (b is null ? 0 : -1) : a.CompareTo(b);
    }
}
