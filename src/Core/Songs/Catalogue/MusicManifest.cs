using System.Collections.Generic;

namespace Veldetro.Core.Songs.Catalogue
{
    /// <summary>
    /// A work directory's _music.json: the song, its artist and pages, and its arrangements.
    /// </summary>
    public class MusicManifest
    {
        public int SchemaVersion { get; set; }
        public uint CatalogueRevision { get; set; }
        public string SongId { get; set; } = "";
        public string ArtistId { get; set; } = "";
        public string Title { get; set; } = "";
        public string CanonicalPagePath { get; set; } = "";
        public List<string> LegacyPageAliases { get; set; } = new List<string>();
        public string Provenance { get; set; }
        public List<MusicArrangementManifest> Arrangements { get; set; } = new List<MusicArrangementManifest>();
    }
}
