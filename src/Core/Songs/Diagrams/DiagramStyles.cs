/*
 * Helpers for the DiagramStyle flags: list every named value except None, OR an array into one
 * value, and split a value back into its named flags.
 */
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Songs.Diagrams
{
    public static class DiagramStyles
    {
        public static DiagramStyle[] GetAll()
        {
            var ret = new List<DiagramStyle>();
            foreach (DiagramStyle online in System.Enum.GetValues(typeof(DiagramStyle)))
            {
                if (online == DiagramStyle.None)
                    continue;
                ret.Add(online);
            }

            return ret.ToArray();
        }

        public static DiagramStyle ToFlags(this DiagramStyle[] genres)
        {
            var flags = DiagramStyle.None;
            foreach (var onlineGenre in genres)
                flags |= onlineGenre;
            return flags;
        }

        public static List<DiagramStyle> GetAllStyles(this DiagramStyle genres)
        {
            // Every named value whose bits are all set is returned. A named value that is itself a
            // combination would therefore be listed alongside its parts.
            return GetAll().Where(_ => genres.HasFlag(_)).ToList();
        }
    }
}
