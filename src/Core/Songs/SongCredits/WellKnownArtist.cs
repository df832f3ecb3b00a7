using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs.SongCredits
{
    /// <summary>
    /// An artist the program knows without a lookup, seeded as an Artist; credits naming it, by
    /// name, preferred name or alias, link to it.
    /// </summary>
    public class WellKnownArtist : IIAmArtist
    {
        public string Id { get; }
        public string ProperName { get; }
        public string PreferredName { get; }
        public string Title => ProperName;
        public string ItemId => Id;
        public List<string> Aliases { get; }
        public ArtistFlag Flags { get; }
        public short Popularity { get; }
        public short? StartYear { get; }
        public short? EndYear { get; }

        /// <summary>
        /// The seeded model, once there is one.
        /// </summary>
        public Artist Artist { get; set; }

        public WellKnownArtist(string properName, string preferredName = null, short popularity = 0, short? startYear = null, short? endYear = null,
            ArtistFlag flags = ArtistFlag.None, params string[] aliases)
        {
            ProperName = properName;
            PreferredName = preferredName ?? properName;
            Id = StringUtils.Slugify(properName);
            Popularity = popularity;
            StartYear = startYear;
            EndYear = endYear;
            Flags = flags;
            Aliases = aliases.ToList();
        }

        /// <summary>
        /// The exercises and generated pieces credited to the program itself.
        /// </summary>
        public static readonly WellKnownArtist MusicTheory = new WellKnownArtist("Music Theory", popularity: 1000);

        public static readonly List<WellKnownArtist> List = new List<WellKnownArtist>
        {
            MusicTheory,
            new WellKnownArtist("Ludwig van Beethoven", "Beethoven", startYear: 1770, endYear: 1827),
            new WellKnownArtist("Traditional"),
        };

        /// <summary>
        /// The artist whose id, name, preferred name or an alias matches, ignoring case and
        /// surrounding blanks; null when none does.
        /// </summary>
        public static WellKnownArtist FindArtist(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            var wanted = name.Trim();
            return List.FirstOrDefault(a =>
                new[] { a.Id, a.ProperName, a.PreferredName }.Concat(a.Aliases)
                    .Any(n => string.Equals(n, wanted, StringComparison.OrdinalIgnoreCase)));
        }

        public override string ToString() => $"<WellKnownArtist {Id} />";
    }
}
