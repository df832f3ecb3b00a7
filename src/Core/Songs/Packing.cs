using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Songs
{
    /// <summary>
    /// Lists kept in one text column. Packed lists are wrapped in the separator (",a,b,") so a
    /// whole entry can be found with Contains(",a,"); compact ones are not ("a,b").
    /// </summary>
    public static class Packing
    {
        public static string PackList<T>(this IEnumerable<T> list, string separator = ",", bool compact = false)
        {
            var joined = string.Join(separator, list.Select(v => v?.ToString() ?? ""));
            return compact ? joined : separator + joined + separator;
        }

        /// <summary>
        /// The entries of a packed or compact list, blank entries dropped; parse turns each
        /// into a value, by default a conversion to T.
        /// </summary>
        public static List<T> UnpackList<T>(this string packed, string separator = ",", Func<string, T> parse = null)
        {
            if (string.IsNullOrEmpty(packed))
                return new List<T>();
            parse ??= s => (T) Convert.ChangeType(s, typeof(T));
            return packed.Split(separator, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(parse)
                .ToList();
        }
    }
}
