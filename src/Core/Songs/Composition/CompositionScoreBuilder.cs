/*
 * Turns recorded keyboard events into a two-staff piano score and keeps a live score updated while
 * recording continues. Build validates the input and limits, pairs note-ons with note-offs through
 * Pair, and quantizes each note onto a 128-division timebase. Write then splits notes at barlines,
 * assigns staff voices, fills the gaps with rests, writes marks, ties and chord symbols, and turns
 * each placed note into a score note. Incremental feeds events one at a time into the same Write
 * and rewrites only the measures that changed. It shares a span index and per-staff voice counts
 * across calls, so a window's ties, harmonies and rests stay consistent with the measures it does
 * not rewrite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Engraving;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Veldetro.Core.WebPages.Generators;

namespace Veldetro.Core.Songs.Composition
{
    public static class CompositionScoreBuilder
    {
        /// <summary>
        /// Pitch threshold for choosing a staff: semitone numbers at or above it go to staff 0
        /// (treble), lower ones to staff 1 (bass).
        /// </summary>
        const short TrebleFrom = 60;

        /// <summary>
        /// Returns a CompositionBuilt whose Refused message is set, and whose Score is left unset,
        /// on the first limit the input breaks. Otherwise it returns a score built from every
        /// event. takeEnds maps a take number to its recorded stop time in seconds, and Pair uses
        /// it to close notes still held when that take stopped.
        /// </summary>
        public static CompositionBuilt Build(IZContext context, IReadOnlyList<CompositionEvent> events, CompositionSettings settings, IReadOnlyDictionary<int, double> takeEnds = null)
        {
            if (settings == null) settings = new CompositionSettings();
            var built = new CompositionBuilt();
            built.Refused = CompositionLimits.ValidateSettings(settings);
            if (built.Refused != null) return built;
            // Checked before the per-event validation, so an oversized recording is refused
            // without validating every event.
            if (events.Count > 10000) { built.Refused = "10,000 events is the limit for one take."; return built; }
            foreach (var e in events) { built.Refused = CompositionLimits.ValidateEvent(e, true); if (built.Refused != null) return built; }

            // A non-positive tempo falls back to 120 and a zero numerator or denominator falls
            // back to 4; Write and Incremental apply the same defaults, so the two agree on beat
            // positions.
            var bpm = settings.Bpm <= 0 ? 120 : settings.Bpm;
            var time = new TimeSignature { Numerator = settings.Numerator == 0 ? (ushort) 4 : settings.Numerator,
                Denominator = settings.Denominator == 0 ? (ushort) 4 : settings.Denominator };
            const long divisions = 128;
            // Measure length in divisions for this time signature; every later limit and barline
            // is a multiple of it.
            var measureLen = time.GetMeasureBeatDuration(divisions);
            var grid = settings.Quantize;
            // Stop times are checked here, before pairing, because Pair closes held notes at these
            // values.
            if (takeEnds != null && (takeEnds.Count > 10000 ||
                takeEnds.Values.Any(end => CompositionLimits.ValidateTime(end) != null || end > 600)))
            {
                built.Refused = "The recording contains an unsupported stop time.";
                return built;
            }

            var notes = Pair(events, built.Notices, takeEnds);
            // Checked on the paired notes rather than on the raw events, since a held pedal or a
            // take end can push a note's end past its last event.
            if (notes.Any(n => n.NotationEndSeconds > 600 || n.SoundingEndSeconds > 600))
            {        // ten minutes: anything longer is a finished piece, not a take
                built.Refused = "10 minutes is the limit for one take.";  return built;
            }
            // maximumBeat is 256 measures in divisions, which the checks below compare against.
            var maximumBeat = measureLen * 256L;  // settings are validated before the other limits
            foreach (var event_ in events)
            {
                // Passes grid 0 so that the raw, unquantized time is checked. Any event beyond 256
                // measures refuses the whole build, even one that never becomes a note, such as a
                // stray note-off or a pedal change.
                if (!QuantizeBeat(event_.Seconds, bpm, divisions, 0, maximumBeat, out _))
                {     // even the raw timebase exceeds the supported resource bounds
                    built.Refused = "256 measures is the limit for one take.";
                    return built;
                }
            }
            var spans = new List<Tuple<long, long>>();
            foreach (var n in notes)
            {
                // Start and end are quantized separately, so a short note can round both ends to
                // the same grid point.
                if (!QuantizeBeat(n.StartSeconds, bpm, divisions, grid, maximumBeat, out var start)
                    || !QuantizeBeat(n.NotationEndSeconds, bpm, divisions, grid, maximumBeat, out var rawEnd))
                {
                    built.Refused = "256 measures is the limit for one take.";
                    return built;
                }
                var end = rawEnd;
                // A note that collapsed to zero or negative length gets one grid step, or one
                // division when there is no grid. For example, with grid 32, start 384 and end 384
                // become 384 to 416.
                if (end <= start) end = start + (grid > 0 ? grid : 1);
                // Checked again after the adjustment above, because it can push the end past the
                // limit even when both quantized times were within it.
                if (start >= maximumBeat || end > maximumBeat)
                {
                    built.Refused = "256 measures is the limit for one take.";
                    return built;
                }
                spans.Add(Tuple.Create(start, end));
            }

            return Write(context, settings, notes, spans, built);
        }

        /// Chords and one tie per final note; the active harmony is repeated
        /// over any recorded measure that was otherwise silent.
        static CompositionBuilt Write(IZContext context, CompositionSettings settings, List<Paired> notes, List<Tuple<long, long>> spans,
            CompositionBuilt built, Score existing = null, int firstMeasure = 0, int? lastMeasure = null, int[] voiceCounts = null,
            SpanIndex spanIndex = null, ISet<int> additionalDirty = null)
        {
            var bpm = settings.Bpm <= 0 ? 120 : settings.Bpm;
            var time = new TimeSignature { Numerator = settings.Numerator == 0 ? (ushort) 4 : settings.Numerator,
                Denominator = settings.Denominator == 0 ? (ushort) 4 : settings.Denominator };
            const long divisions = 128;
            var measureLen = time.GetMeasureBeatDuration(divisions);
            var pieces = new List<Piece>();
            for (var i = 0; i < notes.Count; i++)
            {
                var n = notes[i];
                var start = spans[i].Item1;
                var end = spans[i].Item2;
                // Staff is picked from pitch alone, so a note and the notes tied to it always
                // share a staff.
                var staff = n.Semitone >= TrebleFrom ? 0 : 1;        // treble vs. bass
                Split(pieces, n, staff, start, end, measureLen);
                // The performance entry keeps the note's whole quantized span, not the
                // barline-split pieces.
                built.Performance.Add(ToPerformance(n, start, end));
            }
            AssignVoices(pieces);
            // In a window update the measure count ends at lastMeasure. Otherwise it comes from
            // the last piece's end: a piece ending at beat 1024 with a 512-division measure gives
            // (1023 / 512) + 1 = 2 measures, so an end exactly on a barline adds no empty measure.
            var measures = lastMeasure.HasValue ? lastMeasure.Value + 1
                : (pieces.Count == 0 ? 1 : (int) (pieces.Max(p => (p.End - 1) / measureLen) + 1));
            // The key is always spelled as major from the settings' fifths; ApplyPitch spells
            // notes against this scale.
            var key = new KeySignature(CircleOfFifths.GetNoteProperNameByFifths(settings.Fifths, SongKeyMode.Major), SongKeyMode.Major);
            var score = existing ?? ZContexts.CreateModelId<Score>(context);
            score.Title = "Untitled";
            score.License = License.Private;
            score.Classification = SongClassification.Hidden;
            // An existing score is assumed to hold its piano part at index 0; the header settings
            // below are rewritten on every call.
            var part = existing == null ? score.CreatePart(InstrumentType.Piano) : score.Parts[0];
            if (existing == null) score.Parts.Add(part);
            part.SetBpm(0, bpm);
            part.SetDivisions(0, divisions);
            part.SetTimeSignature(0, time);
            part.SetKeySignature(0, key);
            var staves = existing != null ? part.Staves.ToArray() : new[]           // treble staff above bass
            {
                part.CreateChildModelId<Staff, long>(0),
                part.CreateChildModelId<Staff, long>(1)
            };
            // Any score with more than two staves is refused, since only staff indexes 0 and 1 are
            // produced by the treble/bass split.
            if (staves.Length > 2) { built.Refused = "Two piano staves is the limit for one take."; return built; }
            if (existing == null) { part.Staves.Add(staves[0]); part.Staves.Add(staves[1]); }
            var tied = new List<TiePair>();
            for (var staff = 0; staff < staves.Length; staff++)
            {
                var line = staves[staff];
                var inStaff = pieces.Where(p => p.Staff == staff).ToList();
                // Pieces that start in the measure just before the window or just after it are not
                // rewritten. They are matched to a written note with the same voice, start,
                // duration and pitch, so ties that cross the window's edge can be attached to that
                // note.
                if (existing != null)
                {
                    foreach (var piece in inStaff)
                    {
                        var measureIndex = (int) (piece.Start / measureLen);
                        if ((measureIndex != firstMeasure - 1 && measureIndex != measures) || measureIndex < 0 || measureIndex >= line.Measures.Count) continue;
                        var matches = line.Measures[measureIndex].Marks
                            .Where(mark => mark.Voice == (staff == 0 ? 1 + piece.Voice : 5 + piece.Voice))
                            .SelectMany(mark => mark.Notes)
                            .Where(note =>
                            {
                                return (note.BeatNumber == piece.Start && note.BeatDuration == piece.End - piece.Start &&
                                        note.Pitch?.ToSemitoneNumber() == piece.Semitone);
                            })
                            .ToArray();
                        piece.Existing = matches.FirstOrDefault();
                    }
                }
                var voices = inStaff.Select(p => p.Voice).Distinct().OrderBy(v => v).ToList();
                // Even with no pieces, voice 0 is filled, so each measure of the staff gets a full
                // rest.
                if (voices.Count == 0) voices.Add(0);       // a silent staff still reads as a measure of rest
                if (voiceCounts != null)
                {
                    // voiceCounts only grows. When a new voice first appears, each measure outside
                    // the window gets a whole-measure rest for it. Those measures are added to
                    // additionalDirty, because they change without being rewritten.
                    var first = voiceCounts[staff];
                    voiceCounts[staff] = Math.Max(first, voices.Max() + 1);
                    voices = Enumerable.Range(0, voiceCounts[staff]).ToList();
                    for (var i = 0; i < line.Measures.Count && first < voiceCounts[staff]; i++)
                    {
                        // Measures inside the window are skipped because the loop below rebuilds
                        // them with every voice anyway.
                        if (i >= firstMeasure && i < measures) continue;
                        var measure = line.Measures[i];
                        additionalDirty?.Add(i);
                        for (var voice = first; voice < voiceCounts[staff]; voice++)
                        {
                            var restMark = measure.CreateChildModelId<Mark, long>(measure.BeatNumber);
                            restMark.Voice = (ushort) (staff == 0 ? 1 + voice : 5 + voice);
                            var rest = restMark.CreateChildModelId<Note, long>(0L);
                            rest.BeatDuration = measureLen;
                            var length = new EngravedNoteLength(measureLen, divisions);
                            rest.BeatFragment = length.BeatFragment;
                            rest.DotCount = (byte) length.DotCount;
                            rest.Flags = NoteFlag.Rest;
                            var clef = staff == 0 ? ClefSign.Treble : ClefSign.FBass;
                            rest.NoteOctave = ClefSigns.GetStaffRestOctave(clef);
                            rest.NoteLetter = ClefSigns.GetStaffMiddleLetter(clef);
                            restMark.Notes.Add(rest);
                            // Inserts the rest before the first mark that is later in the measure,
                            // or at the same beat with a higher voice, which keeps marks ordered
                            // by beat and then voice.
                            var position = measure.Marks.FindIndex(mark => mark.BeatNumber > restMark.BeatNumber ||
                                (mark.BeatNumber == restMark.BeatNumber && mark.Voice > restMark.Voice));
                            if (position < 0) measure.Marks.Add(restMark);
                            else measure.Marks.Insert(position, restMark);
                            restMark.AssignParents();
                        }
                    }
                }
                var placed = new Dictionary<int, List<Placed>>();
                // Only window measures get a list; FillVoice skips pieces outside the window, so
                // no lookup misses.
                for (var i = firstMeasure; i < measures; i++) placed[i] = new List<Placed>();
                // Each voice is passed its pieces sorted by start and then pitch; FillVoice relies
                // on this order to find the earlier half of each tie.
                foreach (var voice in voices) FillVoice(inStaff.Where(p => p.Voice == voice).OrderBy(p => p.Start).ThenBy(p => p.Semitone).ToList(), voice, measures, measureLen, placed, tied, firstMeasure);

                for (var i = firstMeasure; i < measures; i++)
                {
                    var measure = i < line.Measures.Count ? line.Measures[i] : line.CreateChildModelId<Measure, long>(i);
                    // The measure is cleared and refilled entirely from placed, so earlier
                    // contents of a window measure never survive.
                    measure.Marks.Clear();
                    measure.BeatNumber = i * measureLen;
                    measure.BarStyleLeft = i == 0 ? MeasureBarStyle.Light : MeasureBarStyle.None;
                    measure.BarStyleRight = MeasureBarStyle.Light;
                    if (i >= line.Measures.Count) line.Measures.Add(measure);
                    Mark mark = null;
                    var markBeat = -1L;
                    // Sorting by start, voice and pitch puts the lowest note of a chord first.
                    // Only that note has Chord unset, so it opens the mark and the others join it.
                    foreach (var item in placed[i].OrderBy(p => p.Start).ThenBy(p => p.Voice).ThenBy(p => p.Semitone))
                    {
                        // A new mark is opened for every rest and for every note that is not a
                        // chord continuation at the current mark's beat.
                        if (!(item.Chord && mark != null && mark.Notes.Count > 0 && markBeat == item.Start))
                        {
                            mark = measure.CreateChildModelId<Mark, long>(item.Start);
                            mark.Voice = (ushort) (staff == 0 ? 1 + item.Voice : 5 + item.Voice);
                            // Only the first mark written in measure 0 of each staff carries the
                            // clef.
                            if (i == 0 && measure.Marks.Count == 0)
                                mark.Clef = new MusicClef(staff == 0 ? ClefSign.Treble : ClefSign.FBass, null, 0);
                            measure.Marks.Add(mark);
                            markBeat = item.Start;
                        }
                        var note = mark.CreateChildModelId<Note, long>(mark.Notes.Count);
                        note.BeatDuration = item.End - item.Start;
                        var dots = new EngravedNoteLength(note.BeatDuration, divisions);
                        note.BeatFragment = dots.BeatFragment;
                        note.DotCount = (byte) dots.DotCount;
                        if (item.Rest)
                        {
                            note.Flags |= NoteFlag.Rest;
                            var clef = staff == 0 ? ClefSign.Treble : ClefSign.FBass;
                            note.NoteOctave = ClefSigns.GetStaffRestOctave(clef);
                            note.NoteLetter = ClefSigns.GetStaffMiddleLetter(clef);
                        }
                        else
                        {
                            ApplyPitch(context, note, item.Semitone, key, built.Notices, item.StartSeconds);
                            if (item.Chord) note.Flags |= NoteFlag.Chord;
                            if (item.TieStart) note.Flags |= NoteFlag.TieStart;
                            if (item.TieStop) note.Flags |= NoteFlag.TieStop;
                            // Written links the placed item to its note so that the tie pass below
                            // can join notes.
                            item.Written = note;
                        }
                        mark.Notes.Add(note);
                    }
                    measure.AssignParents();
                }
            }
            if (existing == null)
            {
                // Only a new score gets its segment and creation finalizing; an updated score
                // keeps what it had.
                var segment = ScoreSegment.ForScorePart(part);
                segment.Heading = score.Title;
                segment.BeatNumber = 0;
                part.Segments.Add(segment);
                part.FinalizeCreation();
                score.AssignParents();
            }
            else
            {
                // Removes every span that overlaps the window's beat range, harmonies and ties
                // included, so the rebuilt window gets fresh ones. With an index, only spans
                // bucketed in the window's measures are tested, and each removal is applied both
                // to the part and to the index.
                if (spanIndex == null) part.Spans.RemoveAll(span => span.BeatNumber < measures * measureLen && SongBeatSpans.GetBeatEndNumber(span) >= firstMeasure * measureLen);
                else foreach (var span in spanIndex.Get(firstMeasure, measures - 1).ToArray())
                {
                    if (span.BeatNumber < measures * measureLen && SongBeatSpans.GetBeatEndNumber(span) >= firstMeasure * measureLen)
                    {
                        part.Spans.Remove(span); spanIndex.Remove(span);
                    }
                }
                // Each tempo is stretched to run from its own start to the current end of the
                // part.
                foreach (var tempo in part.Tempos) tempo.BeatDuration = part.BeatDuration - tempo.BeatNumber;
            }
            foreach (var tie in tied)
            {
                // A tie is made only when both halves resolved to a written note; a half in an
                // unwritten measure with no existing match is dropped.
                if (tie.Start?.Written == null || tie.Stop?.Written == null) continue;
                // In a window update, ties that lie wholly before or after the window are left to
                // the spans already in the score.
                if (existing != null && (tie.Start.Written.BeatNumber >= measures * measureLen ||
                    tie.Stop.Written.BeatNumber < firstMeasure * measureLen)) continue;
                NotationExampleScore.Tie(part, tie.Start.Written, tie.Stop.Written);
                // Indexes the part's last span, which is read here as the tie just added, so later
                // windows can find and remove it.
                spanIndex?.Add(part.Spans[part.Spans.Count - 1]);
            }
            // Harmonies start one measure before the window, because the span removal above can
            // clear a harmony that begins there.
            WriteChords(part, settings, Math.Max(0, firstMeasure - 1), measures, measureLen, spanIndex);
            built.Score = score;
            return built;
        }

        /// One harmony per measure, from the recording's own progression.
        static void WriteChords(ScorePart part, CompositionSettings settings, int first, int measures, long measureLen, SpanIndex spanIndex)
        {
            var backing = CompositionBacking.For(settings);
            if (backing == null) return;
            for (var i = first; i < measures; i++)
            {
                var beat = (long) i * measureLen;
                if (part.GetSpansOnBeat<HarmonySpan>(beat).Count > 0) continue;
                var span = part.AddSpanType<HarmonySpan>(beat);
                span.BeatDuration = measureLen;
                span.Root = backing.ChordForBar(i);
                spanIndex?.Add(span);
            }
        }

        /// <summary>
        /// Builds the playback record for one quantized note; staff uses the same threshold as
        /// Write, and the duration is end minus start in divisions.
        /// </summary>
        static CompositionPerformanceNote ToPerformance(Paired note, long start, long end) => new CompositionPerformanceNote
        {
            Semitone = note.Semitone, BeatNumber = start, BeatDuration = end - start, StartSeconds = note.StartSeconds,
            NotationEndSeconds = note.NotationEndSeconds, SoundingEndSeconds = note.SoundingEndSeconds,
            Staff = note.Semitone >= TrebleFrom ? 0 : 1, Velocity = note.Velocity
        };

        /// <summary>
        /// Spells a MIDI semitone against the key. It takes the first candidate name that belongs
        /// to the key's scale; otherwise it takes the first candidate, or C when there is none, and
        /// records a spelling notice at the note's time. The octave comes from the pitch and not
        /// from the spelling.
        /// </summary>
        static void ApplyPitch(IZContext context, Note note, short semitone, KeySignature key, List<CompositionNotice> notices, double seconds)
        {
            var pitch = NotePitch.FromSemitoneNumber(context, semitone);
            NoteProperName? spelled = null;
            foreach (var candidate in NoteNames.GetPossibleNoteProperNames(pitch.NoteName, false))
                if (key.Scale.SemitoneNotes.Contains(candidate)) { spelled = candidate; break; }
            if (spelled == null)
            {
                var preferred = NoteNames.GetPossibleNoteProperNames(pitch.NoteName, false);
                spelled = preferred.Count > 0 ? preferred[0] : NoteProperName.C;
                notices.Add(new CompositionNotice { Code = "spelling", Seconds = seconds,
                    Message = "No scale spelling for pitch " + semitone + "; wrote " + spelled + "." });
            }
            note.NoteLetter = NoteProperNames.ToNoteLetter(spelled.Value);
            note.NoteOctave = pitch.OctaveNum;
            note.Accidental = NoteProperNames.ToAccidental(spelled.Value);
        }

        /// Writes one staff voice into its marks with rests filling the bar.
        static void FillVoice(List<Piece> inVoice, int voice, int measures, long measureLen, Dictionary<int, List<Placed>> measureMarks, List<TiePair> tied, int firstMeasure = 0)
        {
            for (var i = firstMeasure; i < measures; i++)
            {
                var bar = (long) i * measureLen;
                var at = bar;
                var barEnd = bar + measureLen;
                // at tracks the furthest end reached so far in the bar, so overlapping pieces
                // leave no rest between them. For example, with pieces 0 to 128 and 256 to 512 in
                // a 512-division bar, one rest covers 128 to 256.
                foreach (var piece in inVoice.Where(p => p.Start >= bar && p.Start < barEnd).OrderBy(p => p.Start).ThenBy(p => p.Semitone))
                {
                    if (piece.Start > at) measureMarks[i].Add(Rest(at, piece.Start, voice));
                    at = Math.Max(at, piece.End);
                }
                if (at < barEnd) measureMarks[i].Add(Rest(at, barEnd, voice));
            }
            // Notes with the same start and end form one chord. Each is sorted by pitch so that
            // only the lowest note has Chord unset; a lone note is a chord of one.
            foreach (var chord in inVoice.GroupBy(p => new { p.Start, p.End }))
            {
                var stack = chord.OrderBy(p => p.Semitone).ToList();
                for (var n = 0; n < stack.Count; n++)
                {
                    var piece = stack[n];
                    var i = (int) (piece.Start / measureLen);
                    // Pieces outside the window are not placed, though the tie pass below can
                    // still reach them through Existing.
                    if (i < firstMeasure || i >= measures) continue;
                    measureMarks[i].Add(new Placed { Start = piece.Start, End = piece.End, Voice = voice, Semitone = piece.Semitone,
                        Rest = false, Chord = n > 0, TieStart = piece.TieStart, TieStop = piece.TieStop, StartSeconds = piece.StartSeconds, Piece = piece });
                }
            }
            for (var k = 0; k < inVoice.Count; k++)
            {
                var piece = inVoice[k];
                if (!piece.TieStop) continue;
                Piece start = null;
                // Looks back for the nearest earlier piece of the same split note in this voice. A
                // tie whose earlier half sits in another voice is never paired.
                for (var j = k - 1; j >= 0; j--) if (inVoice[j].TieGroup == piece.TieGroup) { start = inVoice[j]; break; }
                if (start != null) tied.Add(new TiePair { Start = FindPlaced(measureMarks, start), Stop = FindPlaced(measureMarks, piece) });
            }
        }

        /// <summary>
        /// Finds the Placed item built for a piece in the current window. Failing that, it wraps
        /// the matching note already in the score, or returns null when there is none, and Write
        /// then skips that tie.
        /// </summary>
        static Placed FindPlaced(Dictionary<int, List<Placed>> marks, Piece piece)
        {
            foreach (var bar in marks.Values)
                foreach (var placed in bar)
                    if (ReferenceEquals(placed.Piece, piece)) return placed;
            return piece.Existing == null ? null : new Placed { Piece = piece, Written = piece.Existing };
        }

        static Placed Rest(long start, long end, int voice)
        {
            return new Placed { Start = start, End = end, Voice = voice, Rest = true };
        }

        /// A staff holds more than one sound only where notes genuinely overlap.
        static void AssignVoices(List<Piece> pieces)
        {
            foreach (var staff in pieces.GroupBy(p => p.Staff))
            {
                var voices = new List<List<Piece>>();
                // equal starts order by semitone, so a chord's staff voices
                // land in the same order run after run
                foreach (var piece in staff.OrderBy(p => p.Start).ThenBy(p => p.End).ThenBy(p => p.Semitone))
                {
                    var placed = -1;
                    for (var i = 0; i < voices.Count; i++) if (Fits(voices[i], piece)) { placed = i; break; }
                    if (placed < 0) { placed = voices.Count; voices.Add(new List<Piece>()); }
                    piece.Voice = placed;
                    voices[placed].Add(piece);
                }
            }
        }

        /// <summary>
        /// Overlapping pieces share a voice only as a chord: same start, same end and a different
        /// pitch. Two notes of the same pitch over the same span are split into separate voices, so
        /// neither is lost.
        /// </summary>
        static bool Fits(List<Piece> voice, Piece piece)
        {
            foreach (var other in voice)
            {
                if (piece.Start < other.End && other.Start < piece.End)
                {
                    if (piece.Start != other.Start || piece.End != other.End || piece.Semitone == other.Semitone) return false;
                }
            }
            return true;
        }

        /// A note crossing a barline becomes tied notes, never a cut note.
        static void Split(List<Piece> pieces, Paired note, int staff, long start, long end, long measureLen)
        {
            var at = start;
            var first = true;
            // The list's length at entry serves as the tie group, which is distinct for each note
            // because pieces are only ever appended.
            var group = pieces.Count;
            while (at < end)
            {
                // Next barline strictly after at; the to <= at test below also stops the loop if a
                // measure length of zero or less gives no progress.
                var aBar = (at / measureLen + 1) * measureLen;
                var to = end < aBar ? end : aBar;
                if (to <= at) break;
                pieces.Add(new Piece { Staff = staff, Start = at, End = to, Semitone = note.Semitone,
                    TieStart = to < end, TieStop = !first, TieGroup = group, StartSeconds = note.StartSeconds, Velocity = note.Velocity });
                first = false;
                at = to;
            }
        }

        /// <summary>
        /// Converts seconds to divisions, then rounds to the nearest division and then to the
        /// nearest grid multiple. For example, 1.6 s at 120 bpm gives 1.6 × 2 × 128 = 409.6, which
        /// rounds to 410 and then, with grid 32, to 13 × 32 = 416. It returns false for non-finite,
        /// negative or over-maximum values, both before and after rounding.
        /// </summary>
        static bool QuantizeBeat(double seconds, double bpm, long divisions, long grid, long maximum, out long beat)
        {
            beat = 0;
            var raw = seconds * bpm / 60 * divisions;
            if (!CompositionLimits.Finite(raw) || raw < 0 || raw > maximum)
                return false;

            var quantized = Math.Round(raw);
            // A grid of 0 or 1 leaves the value at plain division rounding.
            if (grid > 1) quantized = Math.Round(quantized / grid) * grid;
            if (!CompositionLimits.Finite(quantized) || quantized < 0 || quantized > maximum)
                return false;

            beat = (long) quantized;
            return true;
        }

        /// Two note-ons for one pitch form two notes while the first is open:
        /// the count matches the notes the score will graph.  Nothing is
        /// clamped together, because the graph shows them apart and the
        /// recording and the piece must never disagree about how many notes
        /// there were.
        static List<Paired> Pair(IReadOnlyList<CompositionEvent> events, List<CompositionNotice> notices, IReadOnlyDictionary<int, double> takeEnds = null)
        {
            var takes = events.GroupBy(e => e.Take).ToList();
            // Each take is paired on its own, so a note-on in one take never closes against a
            // note-off in another; every recursive call then sees exactly one take.
            if (takes.Count > 1)
                return takes.SelectMany(take => Pair(take.ToArray(), notices, takeEnds)).ToList();
            var opened = new List<OpenNote>();
            var paired = new List<Paired>();
            // notation time and sounding time are related but different
            var ordered = events.OrderBy(x => x.Seconds).ThenBy(x => x.Kind).ToList();
            var end = 0.0;        // duration is the time of the last recorded event
            // The take's recorded stop time is the floor for the end, and any later event extends
            // it. A held note or pedal is closed at this end.
            if (takes.Count == 1 && takeEnds != null && takeEnds.TryGetValue(takes[0].Key, out var recordedEnd)) end = recordedEnd;
            foreach (var e in ordered) if (e.Seconds > end) end = e.Seconds;

            var pedals = new List<PedalSpan>();        // pedal held means the sound runs past the key
            double? since = null;
            foreach (var e in ordered)
            {
                if (e.Kind != CompositionEventKind.Sustain) continue;
                // Controller values of 64 and above mean the pedal is down. A repeated down while
                // already down keeps the first start.
                var down = e.Control >= 64;
                if (down && since == null) since = e.Seconds;
                if (!down && since != null) { pedals.Add(new PedalSpan { From = since.Value, To = e.Seconds }); since = null; }
            }
            // A pedal still down at the end of the take is closed at the end.
            if (since != null) pedals.Add(new PedalSpan { From = since.Value, To = end });

            foreach (var e in ordered)
            {
                if (e.Kind == CompositionEventKind.Unsupported) { notices.Add(new CompositionNotice { Code = "unsupported", Message = "Unsupported input was not written into the score.", Seconds = e.Seconds }); continue; }
                if (e.Kind == CompositionEventKind.Sustain) continue;
                if (e.Semitone < 0 || e.Semitone > 127)
                {
                    notices.Add(new CompositionNotice { Code = "pitch", Message = "Pitch " + e.Semitone + " is outside MIDI and was not written.", Seconds = e.Seconds });
                    continue;
                }
                // A note-on with velocity 0 falls through and is treated as a note-off.
                if (e.Kind == CompositionEventKind.NoteOn && e.Velocity > 0) { opened.Add(new OpenNote { Semitone = e.Semitone, Start = e.Seconds, Velocity = e.Velocity }); continue; }
                if (e.Kind != CompositionEventKind.NoteOff && e.Kind != CompositionEventKind.NoteOn) continue;
                // Closes the earliest still-open note of the same pitch, so repeated presses of
                // one key pair first-in, first-out.
                var matched = opened.FindIndex(n => n.Semitone == e.Semitone);
                if (matched < 0) { notices.Add(new CompositionNotice { Code = "note-off", Message = "A note-off had no matching note-on.", Seconds = e.Seconds }); continue; }
                var on = opened[matched];
                opened.RemoveAt(matched);
                paired.Add(Close(on, e.Seconds, pedals));
            }
            foreach (var on in opened)
            {
                notices.Add(new CompositionNotice { Code = "incomplete", Message = "An open note was closed when recording stopped.", Seconds = on.Start });
                paired.Add(Close(on, end, pedals));
            }
            return paired;
        }

        /// <summary>
        /// Makes the note end no earlier than its start, then extends the sounding end to the
        /// furthest pedal release among pedals held at the moment of release. For example, a key
        /// released at 2.0 s with a pedal held from 1.5 s to 3.0 s sounds until 3.0 s while its
        /// notation ends at 2.0 s.
        /// </summary>
        static Paired Close(OpenNote on, double end, List<PedalSpan> pedals)
        {
            if (end < on.Start) end = on.Start;
            var sounding = end;
            foreach (var pedal in pedals)
                if (pedal.From <= end && pedal.To > end && pedal.To > sounding) sounding = pedal.To;
            return new Paired { Semitone = on.Semitone, StartSeconds = on.Start, NotationEndSeconds = end,
                SoundingEndSeconds = sounding, Velocity = on.Velocity };
        }

        sealed class OpenNote { public short Semitone; public double Start; public byte Velocity; }

        sealed class PedalSpan { public double From; public double To; }

        sealed class Paired
        {
            public short Semitone;
            public double StartSeconds;
            public double NotationEndSeconds;
            public double SoundingEndSeconds;
            public byte Velocity;
        }

        /// <summary>
        /// One barline-bounded slice of a note on a staff. Voice is set by AssignVoices, and
        /// Existing holds a matching note already in the score, used only for ties at the window's
        /// edges.
        /// </summary>
        sealed class Piece
        {
            public Note Existing;
            public int Staff; public long Start; public long End; public short Semitone; public int Voice;
            public bool TieStart; public bool TieStop; public int TieGroup;
            public double StartSeconds;
            public byte Velocity;
        }

        /// <summary>
        /// One note or rest in a measure of one voice, waiting to be written. Written is set once
        /// the score note exists.
        /// </summary>
        sealed class Placed
        {
            public long Start; public long End; public int Voice; public short Semitone; public bool Rest;
            public bool Chord; public bool TieStart; public bool TieStop;
            public double StartSeconds;
            public Piece Piece;
            public Note Written;
        }

        sealed class TiePair { public Placed Start; public Placed Stop; }

        /// <summary>
        /// Buckets spans by every measure their beat range touches, so a window can find and remove
        /// only the spans near it.
        /// </summary>
        sealed class SpanIndex
        {
            long _measureLength;
            readonly Dictionary<int, HashSet<ScorePartSpan>> _buckets = new Dictionary<int, HashSet<ScorePartSpan>>();
            long _nextId;

            public SpanIndex(long measureLength) { _measureLength = measureLength; }
            public void Clear() { _buckets.Clear(); _nextId = 0; }
            /// <summary>
            /// Must be called with the new measure length when the time signature changes, since
            /// existing buckets are no longer valid.
            /// </summary>
            public void Clear(long measureLength) { _measureLength = measureLength; Clear(); }
            public void Add(ScorePartSpan span)
            {
                // Add overwrites the span's Id with a counter that restarts at 0 after Clear.
                span.Id = _nextId++;
                for (var measure = (int) (span.BeatNumber / _measureLength); measure <= SongBeatSpans.GetBeatEndNumber(span) / _measureLength; measure++)
                {
                    if (!_buckets.TryGetValue(measure, out var set)) _buckets[measure] = set = new HashSet<ScorePartSpan>();
                    set.Add(span);
                }
            }
            public void Remove(ScorePartSpan span)
            {
                for (var measure = (int) (span.BeatNumber / _measureLength); measure <= SongBeatSpans.GetBeatEndNumber(span) / _measureLength; measure++)
                    if (_buckets.TryGetValue(measure, out var set)) set.Remove(span);
            }
            /// <summary>
            /// Returns each span touching measures first through last once, ordered by starting
            /// beat; both bounds are inclusive.
            /// </summary>
            public IReadOnlyList<ScorePartSpan> Get(int first, int last)
            {
                var result = new HashSet<ScorePartSpan>();
                for (var measure = first; measure <= last; measure++)
                    if (_buckets.TryGetValue(measure, out var set)) result.UnionWith(set);
                return result.OrderBy(span => span.BeatNumber).ToArray();
            }
        }

        /// <summary>
        /// Keeps one score in step with a recorder's growing event list. Update must be called
        /// repeatedly; it consumes only new events and rewrites the span of measures they touched.
        /// Changed settings or a shrunken event list rebuild from scratch.
        /// </summary>
        public sealed class Incremental
        {
            readonly IZContext _context;
            readonly CompositionRecorder _recorder;
            int _consumed;
            (double, ushort, ushort, int, long, string) _settings;
            readonly SpanIndex _spanIndex;
            bool _pedal; double _clock;
            public Score Score { get; private set; }
            public IReadOnlyList<int> LastDirty { get; private set; } = Array.Empty<int>();
            public int MeasuresWritten { get; private set; }
            public int EventsConsumed { get; private set; }
            (double, ushort, ushort, int, long, string) CurrentSettings => (_recorder.Settings.Bpm, _recorder.Settings.Numerator,
                _recorder.Settings.Denominator, _recorder.Settings.Fifths, _recorder.Settings.Quantize, _recorder.Settings.ProgressionId);
            /// <summary>
            /// A note covering several measures is listed in each of their buckets, so Distinct
            /// keeps one entry per note. Each end is clamped between one grid step after the start
            /// and the 256-measure limit.
            /// </summary>
            public IReadOnlyList<CompositionPerformanceNote> Performance =>
                _notesByMeasure.Values.SelectMany(notes => notes).Distinct().OrderBy(note => note.StartSeconds).ThenBy(note => note.Semitone).Select(note =>
                {
                    var beat = Beat(note.StartSeconds);
                    var end = Math.Min(MeasureLength * 256L,
                        Math.Max(beat + Math.Max(1, _recorder.Settings.Quantize), Beat(note.NotationEndSeconds)));
                    return ToPerformance(note, beat, end);
                }).ToArray();
            /// <summary>
            /// Open notes per pitch, first-in first-out, so repeated presses of one key close in
            /// order.
            /// </summary>
            readonly Dictionary<short, Queue<OpenNote>> _open = new Dictionary<short, Queue<OpenNote>>();
            readonly Dictionary<int, List<Paired>> _notesByMeasure = new Dictionary<int, List<Paired>>();
            readonly List<Paired> _pedalHeld = new List<Paired>();
            readonly HashSet<int> _dirty = new HashSet<int>();
            int _inputTake = int.MinValue;
            /// <summary>
            /// Per-staff voice counts, shared with Write so that voices only grow and every measure
            /// carries rests for each of them.
            /// </summary>
            readonly int[] _voiceCounts = { 1, 1 };
            readonly Dictionary<int, float> _timeScales = new Dictionary<int, float>();
            long MeasureLength => new TimeSignature { Numerator = _recorder.Settings.Numerator == 0 ? (ushort) 4 : _recorder.Settings.Numerator,
                Denominator = _recorder.Settings.Denominator == 0 ? (ushort) 4 : _recorder.Settings.Denominator }.GetMeasureBeatDuration(128L);
            /// <summary>
            /// Same conversion as Build, but times that fail quantizing are clamped to the
            /// 256-measure limit, or to 0 when not positive, instead of refusing.
            /// </summary>
            long Beat(double seconds)
            {
                if (!CompositionScoreBuilder.QuantizeBeat(seconds, _recorder.Settings.Bpm <= 0 ? 120 : _recorder.Settings.Bpm, 128L,
                    _recorder.Settings.Quantize, MeasureLength * 256L, out var beat))
                    beat = seconds > 0 ? MeasureLength * 256L : 0;
                return beat;
            }
            /// <summary>
            /// Measure index clamped to 255, the last of the 256 allowed.
            /// </summary>
            int Measure(double seconds) { return Math.Min(255, (int) (Beat(seconds) / MeasureLength)); }
            public void ConfigureWindow(EngravingOptions options, int first, int last)
            {
                options.Flags |= EngravingFlags.Trim;
                options.FirstMeasure = first; options.LastMeasure = last; options.ContextMeasures = 1;
                // Takes the largest time scale of any written measure, or 1 before anything is
                // written.
                options.CaptureTimeScale = _timeScales.Values.DefaultIfEmpty(1).Max();
                options.CaptureSpans = _spanIndex.Get;
            }
            void Dirty(double from, double to, bool exclusiveEnd = false)
            {
                // With exclusiveEnd, a time that lands exactly on a barline marks only the measure
                // before it. With 512-division measures, Beat(to) = 1024 gives (1023 / 512) = 1,
                // not 2.
                var last = exclusiveEnd && Beat(to) > 0 ? Math.Min(255, (int) ((Beat(to) - 1) / MeasureLength)) : Measure(to);
                for (var i = Math.Min(Measure(from), last); i <= last; i++) _dirty.Add(i);
            }
            void Remember(Paired note)
            {
                // Records a closed note under every measure it covers, with its end at least one
                // division after its start, so that rewriting any of those measures brings the
                // note back.
                var end = Math.Max(Beat(note.StartSeconds) + 1, Beat(note.NotationEndSeconds));
                var last = Math.Min(255, (int) (end - 1) / (int) MeasureLength);
                for (var i = Measure(note.StartSeconds); i <= last; i++)
                {
                    if (!_notesByMeasure.TryGetValue(i, out var notes))
                        _notesByMeasure[i] = notes = new List<Paired>();
                    notes.Add(note);
                }
            }
            /// <summary>
            /// Returns true when measures were rewritten, and LastDirty lists them. musicalSeconds
            /// is the current recording clock, clamped to 0 through 600 and used to extend notes
            /// still held. With stopped, every open note and pedal is closed at the take's recorded
            /// end.
            /// </summary>
            public bool Update(double musicalSeconds, bool stopped = false)
            {
                if (_recorder.Events.Count < _consumed || _settings.Item1 != CurrentSettings.Item1 || _settings.Item2 != CurrentSettings.Item2 ||
                    _settings.Item3 != CurrentSettings.Item3 || _settings.Item4 != CurrentSettings.Item4 || _settings.Item5 != CurrentSettings.Item5 || _settings.Item6 != CurrentSettings.Item6)
                {
                    // Settings the build refuses keep the last score until they are changed again.
                    if (CompositionLimits.ValidateSettings(_recorder.Settings) != null) { LastDirty = Array.Empty<int>(); return false; }
                    _open.Clear(); _notesByMeasure.Clear(); _pedalHeld.Clear(); _dirty.Clear(); _consumed = 0;
                    _clock = 0;
                    _pedal = false; _inputTake = int.MinValue; _settings = CurrentSettings; _voiceCounts[0] = _voiceCounts[1] = 1; _spanIndex.Clear(MeasureLength); _timeScales.Clear();
                    // Rebuilding from an empty event list gives a one-measure score with the chord
                    // backing. Its spans are reindexed, and all events are then replayed from the
                    // start.
                    Score = CompositionScoreBuilder.Build(_context, Array.Empty<CompositionEvent>(), _recorder.Settings).Score;
                    IndexSpans();
                    _dirty.Add(0);
                }
                var previous = _clock; _clock = Math.Min(600, Math.Max(0, musicalSeconds));
                while (_consumed < _recorder.Events.Count)
                {
                    var e = _recorder.Events[_consumed++]; EventsConsumed++;
                    if (_inputTake != int.MinValue && _inputTake != e.Take)
                        CloseTake(_recorder.TakeEnds.TryGetValue(_inputTake, out var ended) ? ended : previous);
                    _inputTake = e.Take;
                    if (e.Kind == CompositionEventKind.NoteOn && e.Velocity > 0)
                    {
                        Dirty(e.Seconds, e.Seconds);
                        if (!_open.TryGetValue(e.Semitone, out var q)) _open[e.Semitone] = q = new Queue<OpenNote>();
                        q.Enqueue(new OpenNote { Semitone = e.Semitone, Start = e.Seconds, Velocity = e.Velocity });
                    }
                    else if (e.Kind == CompositionEventKind.NoteOff || e.Kind == CompositionEventKind.NoteOn)
                    {
                        if (_open.TryGetValue(e.Semitone, out var q) && q.Count > 0)
                        {
                            var on = q.Dequeue();
                            // Sounding end equals the release here; if the pedal is down, the note
                            // is kept in _pedalHeld so that the pedal release can extend it.
                            var closed = new Paired { Semitone = on.Semitone, StartSeconds = on.Start, NotationEndSeconds = e.Seconds, SoundingEndSeconds = e.Seconds, Velocity = on.Velocity };
                            Remember(closed);
                            Dirty(Math.Min(previous, e.Seconds), e.Seconds, true);
                            if (_pedal) _pedalHeld.Add(closed);
                        }
                    }
                    else if (e.Kind == CompositionEventKind.Sustain)
                    {
                        _pedal = e.Control >= 64;
                        // Pedal up sets the sounding end of every note released under it to this
                        // moment.
                        if (!_pedal) { foreach (var held in _pedalHeld) held.SoundingEndSeconds = e.Seconds; _pedalHeld.Clear(); }
                    }
                }
                var opened = _open.Values.SelectMany(q => q).ToList();
                // Held notes grow as the clock advances, so every measure between the last clock
                // and now is rewritten.
                if (opened.Count > 0 && _clock != previous) Dirty(previous, _clock, true);
                if (stopped) { var end = _recorder.TakeEnds.TryGetValue(_inputTake, out var takeEnd) ? takeEnd : _clock; CloseTake(end); opened.Clear(); }

                if (_dirty.Count == 0) { LastDirty = Array.Empty<int>(); return false; }
                var first = _dirty.Min();
                var last = _dirty.Max();
                var affected = new HashSet<Paired>();
                for (var i = first; i <= last; i++)
                    if (_notesByMeasure.TryGetValue(i, out var notes)) affected.UnionWith(notes);
                foreach (var note in opened)
                {
                    if (Measure(note.Start) <= last)
                        affected.Add(new Paired { Semitone = note.Semitone, StartSeconds = note.Start, NotationEndSeconds = _clock,
                            SoundingEndSeconds = _clock, Velocity = note.Velocity });
                }
                var ordered = affected.OrderBy(n => n.StartSeconds).ThenBy(n => n.Semitone).ToList();
                var spans = ordered.Select(n => Tuple.Create(Beat(n.StartSeconds),
                    Math.Min(MeasureLength * 256L, Math.Max(Beat(n.StartSeconds) + Math.Max(1, _recorder.Settings.Quantize), Beat(n.NotationEndSeconds))))).ToList();
                // The window cannot start past the last existing measure, so no measure index is
                // skipped when the score grows.
                first = Math.Min(first, Score.Parts[0].Staves[0].Measures.Count);
                // _dirty is also passed as additionalDirty, so measures outside the window that
                // Write padded with rests for a new voice are reported below.
                CompositionScoreBuilder.Write(_context, _recorder.Settings, ordered, spans, new CompositionBuilt(), Score, first, last, _voiceCounts, _spanIndex, _dirty);
                LastDirty = Enumerable.Range(first, last - first + 1).Union(_dirty).OrderBy(m => m).ToArray();
                foreach (var measure in LastDirty)
                    _timeScales[measure] = Score.Parts[0].Staves.Max(staff => EngravingOptions.ComputeTimeScale(128L, staff.Measures[measure].Marks.ToArray()));
                MeasuresWritten += LastDirty.Count;
                _dirty.Clear();
                return true;
            }
            /// <summary>
            /// Closes every open note at end and marks its measure dirty. It ends any held pedal's
            /// sounding at the same time and resets the pedal to up.
            /// </summary>
            void CloseTake(double end)
            {
                foreach (var open in _open.Values.SelectMany(queue => queue))
                {
                    var closed = new Paired { Semitone = open.Semitone, StartSeconds = open.Start, NotationEndSeconds = end, SoundingEndSeconds = end, Velocity = open.Velocity };
                    Remember(closed); Dirty(end, end, true);
                }
                foreach (var held in _pedalHeld) held.SoundingEndSeconds = end;
                _pedalHeld.Clear(); _open.Clear(); _pedal = false;
            }
            void IndexSpans()
            {
                foreach (var span in Score.Parts[0].Spans)
                    _spanIndex.Add(span);
            }
            public Incremental(IZContext context, CompositionRecorder recorder)
            {
                _context = context; _recorder = recorder;
                _settings = CurrentSettings;
                // An empty build sets up the score's header, staves and backing harmonies. Refused
                // settings leave no score, which raises here.
                Score = CompositionScoreBuilder.Build(context, Array.Empty<CompositionEvent>(), recorder.Settings).Score
                    ?? throw new ArgumentException("Unsupported composition settings.");
                _spanIndex = new SpanIndex(MeasureLength); IndexSpans();
            }
        }
    }
}
