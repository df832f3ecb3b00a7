/*
 * Records one score as scraped from one source site. It holds the site, the URL, the scrape state,
 * the raw data and the title, artist and popularity taken from that data. The same Score may be
 * linked from several records for different sites. A record can name the site credentials it used
 * and carries creation and update times.
 */
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs.Sources
{
    ///
    /// There can be many ScoreSource models representing the same Score from different SourceSites.
    ///
    [Table("ScrapedScores")]
    [ApiIndex(nameof(Site), nameof(Id))]
    [ApiIndex(nameof(State))]
    public class ScoreSource : ModelId, ITimeStampData
    {
        [Key]
        [MaxLength(255)]
        public override string Id { get; set; }

        [OutputIgnore]
        [Column(TypeName = "varchar(32)")]
        public SourceSite Site { get; set; }

        public string Url { get; set; }

        [OutputIgnore]
        public ScrapeState State { get; set; }


        [OutputIgnore]
        public Score? Score { get; set; }

        [OutputIgnore]
        public string? Data { get; set; }

        [ApiDocs("Extracted from data/metadata")]
        [MaxLength(255)]
        public string? Title { get; set; }

        [ApiDocs("Extracted from data/metadata")]
        [MaxLength(255)]
        public string? Artist { get; set; }

        public int Popularity { get; set; }

        [MaxLength(255)]
        public string? ExtraData { get; set; }

        [OutputIgnore]
        public ScrapeCredentials? Credentials { get; set; }

        /// <summary>
        /// Declared as the foreign key behind the Credentials navigation, so the stored link to the
        /// credentials row is held in this column.
        /// </summary>
        [MaxLength(128)]
        [ForeignKey(nameof(Credentials))]
        public string? CredentialsId { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime? UpdatedAt { get; set; }
    }
}
