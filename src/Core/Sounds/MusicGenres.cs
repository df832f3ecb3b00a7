/*
 * Lists and combines values of the MusicGenre enum, which this code treats as bit flags. GetAll
 * reads every declared value except Unknown. ToFlags ORs an array of genres into one value.
 * GetAllGenres turns such a value back into the declared genres whose bits it holds, so the two
 * round-trip through GetAll. ToName gives the display text, with a special case for Children.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils;
using Serilog;

namespace Veldetro.Core.Sounds
{
    /// <summary>
    /// MusicGenres.
    /// </summary>
    public static class MusicGenres
    {
        #region | Functions Instances |

        /// <summary>
        /// The genre's name as the app writes it: *Children's Song* for
        /// children's music, otherwise the genre's proper title.
        /// </summary>
        public static string ToName(this MusicGenre genre)
        {
            // Only Children gets fixed text; every other value, Unknown included, goes through
            // ToProperTitle.
            return MusicGenre.Children == genre
                ? "Children's Song"
                : genre.ToProperTitle();
        }

        /// <summary>
        /// GetAll.
        /// </summary>
        public static MusicGenre[] GetAll()
        {
            List<MusicGenre> items = new List<MusicGenre>();

            var enums = System.Enum.GetValues(typeof(MusicGenre));
            foreach (MusicGenre genre in enums)
            {
                // Unknown is left out here, so neither GetAll nor GetAllGenres ever returns it.
                if (MusicGenre.Unknown == genre)
                    continue;

                items.Add(genre);
            }

            return items.ToArray();
        }

        /// <summary>
        /// ToFlags.
        /// </summary>
        public static MusicGenre ToFlags(this MusicGenre[] genres)
        {
            // The result starts at Unknown, so an empty array returns Unknown.
            MusicGenre result = MusicGenre.Unknown;

            foreach (MusicGenre genre in genres)
                result |= genre;

            return result;
        }

        /// <summary>
        /// GetAllGenres.
        /// </summary>
        public static List<MusicGenre> GetAllGenres(this MusicGenre genres)
        {
            var all = GetAll();

            // Each genre from GetAll is kept when HasFlag finds all of its bits in genres, and the
            // result keeps GetAll's order.
            var list = all.Where(g => genres.HasFlag(g)).ToList();

            return list;
        }

        #endregion

    }
}
