/*
 * Models played notes, their press and release events, a capped buffer of audio samples and a song
 * recording row. A PlayedNote round-trips through a colon-separated packed string: Pack writes it,
 * the string constructor reads it back, and the first three fields also form the note's Id through
 * UpdateId. Grading links a note either to a hit GradedNote or to a GradedMark as an extra note,
 * and the packed mark field records which one. SampleBacklog holds interleaved samples up to its
 * capacity until Take drains them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Recording
{
    /// <summary>
    /// One edge of a played note, either a press or a release depending on IsPressed, at Time, in
    /// the note's context.
    /// </summary>
    public class PlayNoteEvent : TransientObject
    {
        public PlayedNote Note { get; }
        public decimal Time { get; }
        public bool IsPressed { get; }

        public PlayNoteEvent(PlayedNote note, decimal time, bool isPressed) : base(note.Context)
        {
            Note = note;
            Time = time;
            IsPressed = isPressed;
        }
    }

    /// <summary>
    /// Semitone is the stored form of the pitch; Pitch is a NotePitch built from it on demand and
    /// cached.
    /// </summary>
    [ApiDocs("An extremely commonly created class, each time a note is played")]
    public class PlayedNote : ModelId, IMicroTimeSpan, IPitchNote
    {
        // ReSharper disable once InconsistentNaming
        NotePitch _notePitch;
        short _semitone;

        public PlayedNote() : base(null)
        {
        }

        /// <summary>
        /// A note without TimeEnd yields only its press event; once ended it yields the press and
        /// then the release.
        /// </summary>
        internal PlayNoteEvent[] Events => TimeEnd == null
            ? new[] { new PlayNoteEvent(this, TimeStart, true) }
            : new[]
            {
                new PlayNoteEvent(this, TimeStart, true),
                new PlayNoteEvent(this, TimeEnd.Value, false)
            };
        /// <summary>
        /// The start is rounded before UpdateId, so the Id holds the same start text that Pack
        /// writes.
        /// </summary>
        protected PlayedNote(IZContext context, NotePitch note, ushort velocity, decimal timeStart) : base(context)
        {
            Pitch = note;
            Velocity = velocity;
            TimeStart = RoundTime(timeStart);
            UpdateId(null);
        }

        /// <summary>
        /// The Id is the short packed form "semitone:velocity:start", joined to a parent id through
        /// CreateChildId when one is given; it is only recomputed here, so later changes to those
        /// fields leave it as it was.
        /// </summary>
        public void UpdateId(string parentId)
        {
            var packedNoteId = Pack(asId: true);

            Id  = string.IsNullOrWhiteSpace(parentId)
                ? packedNoteId
                : CreateChildId(parentId, packedNoteId);
        }

        /// <summary>
        /// Reads the format Pack writes, semitone:velocity:start:mark:duration:off, where missing
        /// fields keep their defaults and empty ones are skipped. Example: "60:100:1.5:-m1:0.25:"
        /// gives Semitone 60, Velocity 100, TimeStart 1.5, ExtraMarkId "m1", TimeEnd 1.75 and a
        /// null Off.
        /// </summary>
        public PlayedNote(IZContext context, string packed, string parentId) : base(context)
        {
            var bits = packed.Split(":");
            try
            {
                if (0 < bits.Length) Semitone = short.Parse(bits[0]);
                if (1 < bits.Length) Velocity = ushort.Parse(bits[1]);
                if (2 < bits.Length) TimeStart = decimal.Parse(bits[2], CultureInfo.InvariantCulture);
                // A leading minus marks an extra mark id, as NoteMarkId writes it; anything else
                // is a graded note id.
                if (3 < bits.Length && 0 < bits[3].Length)
                {
                    if (bits[3].StartsWith("-"))
                        ExtraMarkId = bits[3].Substring(1);
                    else 
                        GradedNoteId = bits[3];
                }

                if (4 < bits.Length && 0 < bits[4].Length)
                {
                    // The duration is packed relative to the start, so this step relies on
                    // TimeStart having already been read from the third field.
                    TimeEnd = decimal.Parse(bits[4], CultureInfo.InvariantCulture) + TimeStart;
                }

                if (5 < bits.Length && 0 < bits[5].Length)
                {
                    Off = decimal.Parse(bits[5], CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e)
            {
                // Any parse failure, including a value too large for short or ushort, becomes one
                // ArgumentException naming the whole packed string.
                throw new ArgumentException($"Invalid packed note {packed}", e);
            }

            UpdateId(parentId);
        }

        private decimal RoundTime(decimal t)
        {
            // Nine places matches the "0.#########" format in Pack, so a rounded time packs
            // without loss.
            return Math.Round(t, 9);
        }

        public short Semitone
        {
            get => _semitone;
            set
            {
                _semitone = value;
                // Dropping the cache makes the next Pitch read rebuild it from the new semitone.
                _notePitch = null;
            }
        }

        [Observable]
        public string NoteId => Pitch.ToString();

        [ApiDocs("The velocity with which the note was played")]
        public ushort Velocity { get; set; }
        [ApiDocs("When the note was played")]
        public decimal TimeStart { get; set; }
        [ApiDocs("When the note ended, if it has yet")]
        public decimal? TimeEnd { get; set; }
        [ApiDocs("The graded offset from the beat, if computed by client in wait for me mode")]
        public decimal? Off { get; set; }

        /// <summary>
        /// With asId only the first three fields are written, which is the form UpdateId uses;
        /// otherwise the mark, duration and offset follow, each empty when absent. Example:
        /// Semitone 60, Velocity 100, TimeStart 1.5, TimeEnd 2 and no mark give "60:100:1.5::0.5:".
        /// </summary>
        public string Pack(bool asId = false)
        {
            List<string> bits = new List<string>
            {
                $"{Semitone}", $"{Velocity}", TimeStart.ToString("0.#########", CultureInfo.InvariantCulture)
            };
            if (!asId)
            {
                bits.Add(NoteMarkId);
                bits.Add(TimeEnd != null ? (TimeEnd.Value  - TimeStart).ToString("0.#########", CultureInfo.InvariantCulture) : "");
                bits.Add(Off != null ? Off.Value.ToString(CultureInfo.InvariantCulture) : "");
            }
            return string.Join(":", bits);
        }
        /// <summary>
        /// Zero while the note is still held and has no TimeEnd.
        /// </summary>
        [ApiDocs("The duration of the note")]
        [InputIgnore]
        [JsonIgnore]
        public decimal Td => TimeEnd != null ? TimeEnd.Value - TimeStart : decimal.Zero;
        [ApiDocs("[DB] the envelope/LFO/etc.")]
        [NotMapped]
        [JsonIgnore]
        [InputIgnore]
        public NotePitch Pitch
        {
            get => _notePitch ??= NotePitch.FromSemitoneNumber(Context, Semitone);
            set
            {
                _notePitch = value;
                // Setting Semitone clears the cache just assigned, so the next read rebuilds it
                // from the semitone number.
                Semitone = value.ToSemitoneNumber();
            }
        }

        [InputIgnore]
        [JsonIgnore]
        public GradedNote GradedNote { get; private set; }
        
        [ApiDocs("[DB] FK relationship")]
        [ForeignKey(nameof(GradedNote))]
        public string GradedNoteId { get; set; }

        [InputIgnore]
        [JsonIgnore]
        public GradedMark ExtraMark { get; private set; }
        
        [ApiDocs("[DB] FK relationship")]
        [ForeignKey(nameof(ExtraMark))]
        public string ExtraMarkId { get; set; }
        

        public void OnEnded(decimal ts)
        {
            // Rounded to nine places like the start, so the packed duration keeps every digit.
            TimeEnd = RoundTime(ts);
        }

        internal void SetGrade(GradedNote hitNote, GradedMark missedMark)
        {
            GradedNoteId = hitNote?.Id;
            GradedNote = hitNote;
            // The object cast forces a reference comparison; passing the current mark again leaves
            // its ExtraNotes alone.
            if ((object)missedMark == ExtraMark) return;
            
            ClearExtraMeasure();
            // When both a hit note and a missed mark are given, the error is logged and the note
            // is left with no extra mark.
            if (hitNote != null && missedMark != null)
                ZContexts.Error(Log, "Attempting to add a missed measure with a hit note");
            else if (missedMark != null)
            {
                ExtraMark = missedMark;
                ExtraMarkId = missedMark.Id;
            }
        }

        void ClearExtraMeasure()
        {
            if(ExtraMark == null) return;
            // Takes this note out of the old mark's ExtraNotes before the link is dropped.
            ExtraMark.ExtraNotes.Remove(this);
            ExtraMark = null;
            ExtraMarkId = null;
        }
        /// <summary>
        /// A graded note id takes priority; otherwise the extra mark id is written with a leading
        /// minus, and with neither the field is empty.
        /// </summary>
        string NoteMarkId => GradedNoteId ?? (ExtraMarkId == null ? "" : $"-{ExtraMarkId}");

        public override string ToString()
        {
            return $"|{Pitch}@{TimeStart}|{Off}|{NoteMarkId}";
        }
    }

    // Bounded buffer of audio samples. When full, the oldest whole frames are
    // dropped so that channels stay aligned.
    public sealed class SampleBacklog
    {
        public const int DefaultCapacity = 1048576;

        readonly List<float> _samples = new List<float>();

        public SampleBacklog(int capacity = DefaultCapacity)
        {
            Capacity = capacity;
        }

        public int Capacity { get; }
        public int Count => _samples.Count;

        /// <summary>
        /// Example: capacity 8, 6 held, 4 new stereo samples: the overflow of 2 is already one
        /// whole frame, so the two oldest go and all four new ones are added, giving 8.
        /// </summary>
        public void Add(float[] samples, int channels = 1)
        {
            if (channels < 1) channels = 1;
            var overflow = _samples.Count + samples.Length - Capacity;
            if (overflow <= 0)
            {
                _samples.AddRange(samples);
                return;
            }

            // Drop the oldest frames (whole frames only, keeping channels aligned).
            overflow = (overflow + channels - 1) / channels * channels;
            var removed = Math.Min(overflow, _samples.Count);
            _samples.RemoveRange(0, removed);
            // If fewer samples are held than the overflow, the rest of the excess is skipped from
            // the front of the new batch. Example: capacity 4, empty buffer, 6 stereo samples:
            // overflow 2, nothing removed, the first 2 new samples skipped and the last 4 kept.
            for (var i = Math.Min(overflow - removed, samples.Length); i < samples.Length; i++)
            {
                _samples.Add(samples[i]);
            }
        }

        /// <summary>
        /// Hands back everything buffered and leaves the buffer empty.
        /// </summary>
        public float[] Take()
        {
            var taken = _samples.ToArray();
            _samples.Clear();
            return taken;
        }

        public void Clear() => _samples.Clear();
    }

    /// <summary>
    /// One row per attempt, linking the user to the Score being played.
    /// </summary>
    [Table("SongRecordings")]
    public class SongRecording : ModelId
    {
        [ApiDocs("[DB] the song the user is trying to play")]
        public Score Score { get; set; }

        public SongRecording() : base(null)
        {
        }
    }
}
