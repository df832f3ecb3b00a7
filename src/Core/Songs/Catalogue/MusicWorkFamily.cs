/*
 * Carries, for one song folder, the ids that tie its song, score, part and playable together, and
 * the paths of its MusicXML and options files. It also holds the ids and published state of its
 * piano and how-to-play pages and of its work root, along with the hosted video, poster and
 * captions links. It has no logic, so every value comes from whoever builds the inventory.
 */
using System.Collections.Generic;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs.Catalogue
{
    /// <summary>
    /// One song folder under sheet-music: its score, its pages and their published state.
    /// </summary>
    public class MusicWorkFamily
    {
        public string WorkRoot { get; set; }
        public string ArtistId { get; set; }
        public string Slug { get; set; }
        public string SongId { get; set; }
        public string SongTitle { get; set; }
        public string ScoreId { get; set; }
        public string PartId { get; set; }
        public string PlayableId { get; set; }
        /// <summary>
        /// ArrangementKind describes the score, while Kind below classifies the work itself.
        /// </summary>
        public ScoreArrangementKind ArrangementKind { get; set; }
        public string XmlPath { get; set; }
        public string OptionsPath { get; set; }
        public string PianoPageId { get; set; }
        public string HowToPlayPageId { get; set; }
        public bool PianoPublished { get; set; }
        public bool WorkRootPublished { get; set; }
        public bool HowToPlayPublished { get; set; }
        public MusicWorkKind Kind { get; set; }
        public bool IsMovement { get; set; }
        public string VideoSidecarPath { get; set; }
        /// <summary>
        /// Both lists start empty rather than null, so readers can enumerate them without a null
        /// check.
        /// </summary>
        public List<string> LessonPageRefs { get; set; } = new List<string>();
        public List<string> KeywordLines { get; set; } = new List<string>();
        public bool CanonicalPageExists { get; set; }
        public bool CanonicalPagePublished { get; set; }
        public string CurrentWorkRootRedirect { get; set; }
        public string HostedVideoUrl { get; set; }
        public string HostedPosterUrl { get; set; }
        public string HostedCaptionsUrl { get; set; }
    }
}
