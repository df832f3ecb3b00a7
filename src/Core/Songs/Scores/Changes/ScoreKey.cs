/*
 * A score-part change that records a key signature. It is stored as the numeric KeySig, with an
 * unmapped, JSON-ignored KeySignature view cached after first read.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores.Changes
{
    public class ScoreKey : ScorePartChange
    {
        [ApiDocs("[DB] the STARTING key signature")]
        public ushort KeySig { get; set; }

        private KeySignature _keySignature;

        [ApiDocs("[DB] the STARTING key signature")]
        [NotMapped]
        [JsonIgnore]
        public KeySignature KeySignature
        {
            // The setter updates both values. A direct KeySig write after the first read leaves
            // the cached object unchanged.
            get => _keySignature ??= new KeySignature(KeySig);
            set
            {
                KeySig = value.Numeric;
                _keySignature = value;
            }
        }

        public override string ToString()
        {
            // Formats as a tag holding the beat range and the key.
            return $"<Key {this.GetBeatRange()} {KeySignature} />";
        }
    }
}
