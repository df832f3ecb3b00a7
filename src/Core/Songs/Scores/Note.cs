/*
 * Models a single note or rest inside a mark, keyed by its own Id plus the mark, voice, measure,
 * staff, part and score IDs. Spelling and length are each packed into one stored number and read
 * through lazily decoded views. Enum fields have numeric twins, and ornaments are stored as bytes
 * with a base64 view. Pitch, rendered octave and tempo are derived from the staff and score part,
 * and WriteSignature feeds the playback-relevant fields into a hash.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Sounds;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Time;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;


namespace Veldetro.Core.Songs.Scores {
    [Table("ScoreNotes")]
    [ApiKey(nameof(Id),
        new[] {
            nameof(MarkId),
            nameof(MarkVoice),
            nameof(MarkMeasureId),
            nameof(MarkMeasureStaffId),
            nameof(MarkMeasureStaffScorePartId),
            nameof(MarkMeasureStaffScorePartScoreId)
        })]
    [ApiIndex(new[] { nameof(ParentUuid) }, IsUnique = false)]
    public class Note : MarkChild, IKeyNote {
        // Each spelling setter builds a new NoteDisplay from the other three current parts plus
        // the new value. NoteDisplay's setter then stores it and writes the packed form to
        // Display, so changing one part keeps the rest.
        [NotMapped, OutputIgnore]
        public ushort NoteOctave {
            get => NoteDisplay.Octave;
            set => NoteDisplay = new NoteDisplay(NoteLetter, value, Accidental, NoteHead);
        }
        [NotMapped, OutputIgnore]
        public NoteLetter NoteLetter {
            get => NoteDisplay.Letter;
            set => NoteDisplay = new NoteDisplay(value, NoteOctave, Accidental, NoteHead);
        }
        [NotMapped, OutputIgnore]
        public AccidentalSymbol Accidental {
            get => NoteDisplay.Accidental;
            set => NoteDisplay = new NoteDisplay(NoteLetter, NoteOctave, value, NoteHead);
        }

        [NotMapped, OutputIgnore]
        public NoteHead NoteHead {
            get => NoteDisplay.NoteHead;
            set => NoteDisplay = new NoteDisplay(NoteLetter, NoteOctave, Accidental, value);
        }
        
        private NoteDisplay _display;
        // Decoded from Display on first read and cached; after that, only the setters above
        // replace it.
        private NoteDisplay NoteDisplay {
            get => _display ?? (_display = new NoteDisplay(Display));
            set {
                _display = value;
                Display  = _display.Value;
            }
        }
        public uint Display { get; set; }

        [NotMapped, OutputIgnore]
        public BeatFragment BeatFragment {
            get => NoteLength.BeatFragment;
            set => NoteLength = new NoteLength(value, NoteLength.DotCount);
        }
        [NotMapped, OutputIgnore]
        public byte DotCount {
            get => NoteLength.DotCount;
            set => NoteLength = new NoteLength(NoteLength.BeatFragment, value);
        }
        private NoteLength _noteLength;
        private NoteLength NoteLength {
            get => _noteLength ?? (_noteLength = new NoteLength(Length));
            set {
                _noteLength = value;
                Length      = _noteLength.Value;
            }
        }

        public int Length { get; set; }

        public byte?   RenderStaff { get; set; }
        [OutputIgnore] [DefaultValue(ArticulationSymbol.None)]
        public ArticulationSymbol Articulation { get; set; }
        // Numeric twins of the enum fields; the enums are marked OutputIgnore, so output carries
        // these values instead.
        [NotMapped] public uint ArticulationVal {
            get => (uint) Articulation;
            set => Articulation = (ArticulationSymbol) value;
        }
        [OutputIgnore] [DefaultValue(NoteFlag.None)]
        public          NoteFlag Flags { get; set; }
        [NotMapped] public ulong FlagVal {
            get => (ulong) Flags;
            set => Flags = (NoteFlag) value;
        }
        [OutputIgnore] [DefaultValue(FingerNumber.None)]
        public   FingerNumber Fingering { get; set; }
        [NotMapped] public uint FingerVal {
            get => (uint) Fingering;
            set => Fingering = (FingerNumber) value;
        }
        [OutputIgnore] [DefaultValue(TechnicalSymbol.None)]
        public TechnicalSymbol Technical { get;                set; }
        [NotMapped] public      uint           TechnicalVal {
            get => (uint) Technical;
            set => Technical = (TechnicalSymbol) value;
        }
        
        private List<Ornament> _ornaments;
        [NotMapped, OutputIgnore]
        public List<Ornament> Ornaments {
            // Unpacked from OrnamentData with Context on first read. Assigning a list packs it
            // back, passing 255, the same limit as OrnamentData's MaxLength.
            get => _ornaments ?? (_ornaments = Ornament.Unpack(Context, OrnamentData));
            set {
                _ornaments = value;
                OrnamentData = Ornament.Pack(_ornaments, 255);
            }
        }

        public string OrnamentStr {
            // Empty ornament data reads as null, and assigning null stores an empty array, so the
            // two states round-trip.
            get => OrnamentData.Any() ? Convert.ToBase64String(OrnamentData) : null;
            set => OrnamentData = Convert.FromBase64String(value ?? string.Empty);
        }

        [OutputIgnore, MaxLength(255)] public byte[] OrnamentData { get; set; } = Array.Empty<byte>();
        
        [NotMapped]
        public Note NextTiedNote { get; internal set; }

        [NotMapped]
        public Note PrevTiedNote { get; internal set; }

        // Each falls back to the note itself when there is no tied neighbour in that direction.
        [NotMapped] public Note TieEndNote => NextTiedNote ?? this;
        [NotMapped] public Note TieBeginNote => PrevTiedNote ?? this;
        
        public ushort RenderedOctave => (ushort) (NoteOctave + RenderedOctaveAlteration);

        // Rests are never shifted; other notes add the staff's octave offset at their beat, so
        // octave 4 with an offset of -1 renders as 3.
        public short RenderedOctaveAlteration => Flags.HasFlag(NoteFlag.Rest) ? (short) 0 : MarkMeasureStaff.GetOctaveOffset(BeatNumber);
        // Zero for notes whose flags don't advance time, so they add nothing to the running beat.
        public long  AdvanceBeats => NoteFlags.AdvancesTime(Flags) ? BeatDuration: 0;

        public short NoteAlter => (short)AccidentalSymbols.ToSemitones(Accidental);

        [ApiDocs("[DB] the envelope/LFO/etc.")]
        [NotMapped, JsonIgnore, InputIgnore]
        public NotePitch Pitch => Flags.HasFlag(NoteFlag.Rest) ? null : NoteDisplay.Pitch;
        
        internal ScoreTempo Tempo => BeatToTime.GetTempoAtBeatNumber(MarkMeasureStaffScorePart, BeatNumber);

        public string NoteUtf8 => NoteLetter + AccidentalSymbols.ToUtf8(Accidental);
        public string NoteUnicode => NoteLetter + AccidentalSymbols.ToUnicode(Accidental);

        // Rests show as R; other notes show as letter, accidental symbol and octave.
        public string NoteName => Flags.HasFlag(NoteFlag.Rest)
            ? "R"
            : NoteUnicode + $"{NoteOctave}";
        public override string ToString() {
            // Dashes mark tie ends. The bracket gives the offset from the measure start plus the
            // duration: a note at beat 130 lasting 10, in a measure starting at 100, shows
            // [30+10].
            var tieStop = Flags.HasFlag(NoteFlag.TieStop) ? "-" : "";
            var tieGo   = Flags.HasFlag(NoteFlag.TieStart) ? "-" : "";
            return $"{tieStop}{NoteName}{tieGo}[{BeatNumber - MarkMeasure.BeatNumber}+{BeatDuration}]M#{MarkMeasureId}[{MarkMeasure.BeatNumber}]S#{MarkMeasureStaffId}";
        }
        
        internal void WriteSignature(ref PlayableSignatureWriter writer) {
            // Rests write -1 in place of a semitone number. The field order here fixes the hash,
            // so reordering changes every signature.
            writer.Add(Pitch?.ToSemitoneNumber() ?? -1);
            writer.Add(BeatDuration);
            writer.Add((long) FlagVal);
            writer.Add(ArticulationVal);
            writer.Add(TechnicalVal);
            writer.Add(FingerVal);
        }
        
        internal uint GetPlayableHash() {
            var writer = PlayableSignatureWriter.Create();
            WriteSignature(ref writer);
            return writer.Value;
        }

    }
}
