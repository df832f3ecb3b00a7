/*
 * Holds one work directory's manifest, provenance, digest and arrangements; SongId and Revision
 * are read through the manifest.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Songs.Catalogue
{
    /// <summary>
    /// A loaded work directory with its catalogue digest.
    /// </summary>
    public class MusicCatalogueWork
    {
        public string Directory { get; set; }
        public MusicManifest Manifest { get; set; }
        public MusicProvenance Provenance { get; set; }
        public string Digest { get; set; }
        public List<MusicArrangementFiles> Arrangements { get; set; } = new List<MusicArrangementFiles>();

        public string SongId => Manifest?.SongId;

        /// <summary>
        /// A missing manifest gives revision 0, which is never newer than a stored song's revision.
        /// </summary>
        public uint Revision => Manifest?.CatalogueRevision ?? 0;
    }
}
