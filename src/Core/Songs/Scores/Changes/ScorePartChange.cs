/*
 * Abstract base for changes within a score part, stored in one table and told apart by
 * Discriminator. Each change starts at BeatNumber and lasts BeatDuration beats. In JSON the
 * concrete type travels in a "Discriminator" property naming ScoreKey or ScoreTempo.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores.Changes
{
    [Table("ScorePartChanges")]
    [ApiKey(nameof(Id), nameof(ScorePartId), nameof(ScorePartScoreId))]
    [JsonPolymorphic(TypeDiscriminatorPropertyName = "Discriminator")]
    [JsonDerivedType(typeof(ScoreKey), typeDiscriminator: "ScoreKey")]
    [JsonDerivedType(typeof(ScoreTempo), typeDiscriminator: "ScoreTempo")]
    public abstract class ScorePartChange : ScorePartChild, IBeatSpan, IBeatNumber, IBeatDuration
    {
        [MaxLength(32)]
        [OutputIgnore]
        public string Discriminator { get; set; }

        public long BeatNumber { get; set; }
        public long BeatDuration { get; set; }
    }
}
