/*
 * Defines a stored record of a fetched web page. It lives in the ScrapedPages table, is indexed by
 * site and id, and holds the raw page text, timestamps and the scores linked to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs.Sources {
    /// <summary>
    /// ApiModel used to cache web pages
    /// </summary>
    [Table("ScrapedPages")]
    [ApiIndex("Site", "Id")]
    public class PageScrape : ModelId, ITimeStampData 
    {
        [Key]
        [MaxLength(255)]
        public override string Id { get; set; }
        [OutputIgnore]
        [Column(TypeName = "varchar(32)")]
        public SourceSite Site { get; set; }
        [OutputIgnore]
        public List<ScoreSource> ScrapedScores { get; set; } = new();
        [OutputIgnore]
        public string PageContents { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        /// <summary>
        /// NotMapped keeps this value only in memory, so it is empty again after the record is
        /// reloaded from the table.
        /// </summary>
        [NotMapped, OutputIgnore]
        public object Deserialized { get; set; }

        public PageScrape() : base(null, null) {
        }
    }
}
