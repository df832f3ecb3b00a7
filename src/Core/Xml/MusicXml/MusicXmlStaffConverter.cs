/*
 * Builds one staff's measures, marks and notes from MusicXML notes, barlines and clefs. The part
 * converter supplies the current beat and tempo. This class appends measures, groups notes into
 * marks keyed by beat and voice, and works out each note's length from its XML duration or from
 * its type, with tuplet and dot adjustments. Tie state lives in one OpenTies instance, which is
 * finished whenever a new mark is started and again at the end of the staff. Clefs are only
 * recorded by beat while parsing; FinalizeStaff attaches them to marks, so it must run after every
 * note has been added.
 */
using IZ.Core.Contexts;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Engraving;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml
{
    public class MusicXmlStaffConverter : LogicBase
    {
        /// <summary>
        /// If there is no current measure, create one and add it to the staff
        /// </summary>
        public Measure EnsureCurrentMeasure() => CurrentMeasure ?? AddMeasure();

        /// <summary>
        /// Always add a new measure
        /// </summary>
        public Measure AddMeasure()
        {
            // A new measure starts where the last measure ends, or at the part's current beat when
            // the staff has no measures yet.
            long beat = CurrentMeasure is { } current ? SongBeatSpans.GetBeatEndNumber(current) : CurrentBeat;
            // The measure id is its index in the staff, taken before the measure is added.
            var measure = Staff.CreateChildModelId<Measure, long>(Staff.Measures!.Count);
            measure.BeatNumber = beat;
            Staff.Measures.Add(measure);
            // The first measure must start at beat 0. The check runs after the measure is already
            // in Staff.Measures, so the measure stays there when this throws.
            if (Staff.Measures.Count == 1 && beat > 0) throw new ArgumentException("?");
            return measure;
        }


        /// <summary>
        /// Calculates an internal pitch number for a note.
        /// </summary>
        private static int GetPitchSemitone(string step, int octave)
        {
            // MusicXML octaves are stored plus one. For example, octave 4 becomes 5. Values above
            // the highest octave are clamped here without a warning, because this is also called
            // from the constructor only to rank voices.
            var intOctave = (ushort) Math.Min(octave + 1, Octave.Highest.Number);
            // The letter comes from the first character of the step. An unrecognised letter throws
            // when the null result's Value is read.
            return NotePitch.FromLetter(NoteNames.ToNoteLetter(step[0])!.Value, intOctave).ToSemitoneNumber();
        }

        /// <summary>
        /// Configures a note to be rendered in a staff note (only)
        /// </summary>
        private void ApplyPitch(Note note, string step, int octave)
        {
            // Only the first character of the step is read. If it is not a known letter, an
            // InternalZException is thrown.
            note.NoteLetter = NoteNames.ToNoteLetter(step[0]) ?? throw new IZ.Core.Exceptions.InternalZException(Context, "Cannot convert " + step);
            var intOctave = (ushort)(octave + 1);
            // Unlike GetPitchSemitone, overflow here is reported as an import warning before
            // clamping.
            if (intOctave > Octave.Highest.Number)
            {
                Import.AddWarning("Octave", $"Octave {intOctave - 1} is invalid; capped at {Octave.Highest.Number - 1}");
                intOctave = Octave.Highest.Number;
            }
            note.NoteOctave = intOctave;
        }

        /// <summary>
        /// Adds a note to the current measure.
        /// Inside the measure, it is either added inside the CurrentMark (if a chord),
        /// or a new one (if not a chord).
        /// </summary>
        internal (Mark?, Note?) AddMeasureNote(Generated.Note xmlNote, uint? renderStaff)
        {
            bool isChord = xmlNote.Chord != null;
            // Only a chord note reuses the mark started by the previous note. Any other note opens
            // a mark at the current beat.
            Mark? currentMark = isChord ? CurrentMark : null; //  Mark at the current position = a WHOLE note within the staff
            if (currentMark == null)
            {
                // The voice falls back to _defaultVoice, which is the voice with the lowest
                // average pitch. The unchecked cast keeps only the low 16 bits of the XML value.
                currentMark = AddMark(EnsureCurrentMeasure(), CurrentBeat, unchecked((ushort)(xmlNote.Voice?.Value ?? _defaultVoice)));
            }
            long additiveBeats = 0;
            // Divisions per beat are read at the current beat. They scale type-based durations and
            // are used to derive a fragment when only a duration is given.
            long divisionsPerBeat = _partConverter.ScorePart.GetTempoAtBeatNumber(CurrentBeat).Divisions;
            if (xmlNote.Duration != null)
            {
                // An explicit duration is taken as-is in division units and wins over the note
                // type.
                additiveBeats = (long)xmlNote.Duration.Value;
                if (additiveBeats < 0)
                    throw new SystemException($"Negative duration {xmlNote.Duration.Value} in measure {CurrentMeasure?.Id}");
            }
            else if (xmlNote.Type != null)
            {
                var fragment = MusicXmlAnnotations.GetBeatFragment(Import, xmlNote.Type.Value);
                var milliBeats = BeatFragments.GetMilliBeatCount(fragment, divisionsPerBeat);
                if (xmlNote.TimeModification != null)
                {
                    uint actual = xmlNote.TimeModification.ActualNotes!.Value;
                    uint normal = xmlNote.TimeModification.NormalNotes!.Value;
                    // Tuplet scaling multiplies by normal over actual. For example, 480 with
                    // 3-in-2 gives 960 / 3 = 320. With 100, 200 % 3 leaves 2, so an error is
                    // logged and the result truncates to 66.
                    long multiplied = milliBeats * normal;
                    long remainder = multiplied % actual;
                    if (remainder != 0)
                    {
                        Import.AddError("Duration", $"Tuplet {milliBeats} * ({normal} / {actual}) has a remainder of {remainder}");
                    }
                    milliBeats = (int)(milliBeats * normal / actual);
                }
                // Each dot adds half of the previous addition, truncated at every step. For
                // example, 480 with one dot becomes 720, and with two dots becomes 840.
                double halfbeat = milliBeats;
                var dots = xmlNote.Dot.Count();
                for (int i = 0; i < dots; i++)
                {
                    halfbeat *= 0.5;
                    milliBeats += (int)halfbeat;
                }
                additiveBeats = milliBeats;
                if (additiveBeats < 0)
                    throw new SystemException($"Calculated negative duration from {fragment} + {xmlNote.Notations.Count}dots (mod: {xmlNote.TimeModification?.ActualNotes.Value}/{xmlNote.TimeModification?.NormalNotes.Value})");
            }
            // The note id is its index within the mark, taken before the note is added.
            var note = currentMark.CreateChildModelId<Note, long>(currentMark.Notes!.Count);
            note.BeatDuration = additiveBeats;
            // The fragment follows the written type when there is one. Otherwise it is derived
            // from the duration and divisions, so a duration-only note still gets an engraving
            // length.
            note.BeatFragment = xmlNote.Type != null
                ? MusicXmlAnnotations.GetBeatFragment(Import, xmlNote.Type.Value)
                : new EngravedNoteLength(additiveBeats, divisionsPerBeat).BeatFragment;
            note.DotCount = (byte)xmlNote.Dot.Count;
            // The render staff is stored as a byte, and the unchecked cast keeps only the low 8
            // bits.
            note.RenderStaff = renderStaff == null ? null : unchecked((byte)renderStaff.Value);
            if (xmlNote.Notehead != null)
            {
                note.NoteHead = MusicXmlAnnotations.ParseEnum<NoteHead>(Import, xmlNote.Notehead.Value);
                if (xmlNote.Notehead.Parentheses == true) note.Flags |= NoteFlag.NoteHeadParenthesis;
                if (xmlNote.Notehead.Filled != null) note.Flags |= xmlNote.Notehead.Filled.Value ? NoteFlag.NoteHeadFilled : NoteFlag.NoteHeadEmpty;
            }
            // These elements are reported as unsupported and otherwise ignored.
            if (xmlNote.NoteheadText != null) Import.AddUnsupported("Note.NoteheadText");
            if (xmlNote.Play != null) Import.AddUnsupported("Note.Play");
            if (xmlNote.Listen != null) Import.AddUnsupported("Note.Listen");
            if (xmlNote.Pitch != null)
            {
                ApplyPitch(note, xmlNote.Pitch.Step!.Value, xmlNote.Pitch.Octave!.Value);

                // A missing alter means no accidental. The decimal alter is converted to an
                // accidental symbol through a double.
                var dailyAlter = xmlNote.Pitch.Alter?.Value ?? 0M;
                var dailyAccidental = AccidentalSymbols.FromSemitones((double)dailyAlter);
                note.Accidental = dailyAccidental;

                // The written pitch given to the tie tracker adds the rounded alter. Math.Round on
                // a decimal rounds half to even, so an alter of 0.5 adds 0 and 1.5 adds 2.
                _ties.SetWrittenPitch(note, GetPitchSemitone(xmlNote.Pitch.Step.Value, xmlNote.Pitch.Octave.Value) + (int) Math.Round(xmlNote.Pitch.Alter?.Value ?? 0M));
            }
            else if (xmlNote.Unpitched != null)
            {
                // Unpitched notes are placed by their display step and octave, and no written
                // pitch is registered for ties.
                ApplyPitch(note, xmlNote.Unpitched.DisplayStep!.Value, xmlNote.Unpitched.DisplayOctave!.Value);
                note.Flags |= NoteFlag.Unpitched;
            }
            else if (xmlNote.Rest != null)
            {
                note.Flags |= NoteFlag.Rest;
                // print-object="no" on a rest hides its head but keeps the rest and its duration.
                if (xmlNote.PrintObject == false) note.NoteHead = NoteHead.None;
                var clef = GetClefAtBeat(currentMark.BeatNumber);
                // A display octave is shifted by one like pitched octaves. Without one, the rest
                // sits at the clef's default rest octave.
                note.NoteOctave = unchecked((ushort)(xmlNote.Rest.DisplayOctave == null ? ClefSigns.GetStaffRestOctave(clef.Sign) : xmlNote.Rest.DisplayOctave.Value + 1));
                // An unrecognised or missing display step falls back to the clef's middle-line
                // letter.
                note.NoteLetter = xmlNote.Rest.DisplayStep != null ? (NoteNames.ToNoteLetter(xmlNote.Rest.DisplayStep.Value[0]) ?? ClefSigns.GetStaffMiddleLetter(clef.Sign)) : ClefSigns.GetStaffMiddleLetter(clef.Sign);
            }
            else
            {
                Import.AddWarning("Rest", "A note did not contain a pitch, unpitched, or a rest");
            }
            if (isChord)
            {
                //  Use articulation from chord top line
                note.Flags |= NoteFlag.Chord;
                // This searches the notes already in the mark, because the current note is added
                // only afterwards. Grace notes are skipped, and with no match the articulation is
                // left unchanged.
                var smartNote = currentMark.Notes!.LastOrDefault(n => !n.Flags.IsGraceNote());
                if (smartNote != null) note.Articulation = smartNote.Articulation;
            }
            currentMark.Notes!.Add(note);
            if (xmlNote.Ties.Any())
            {
                if (!xmlNote.Notations.SelectMany(n => n.Children).Any(n => n is Generated.Tied))
                {
                    //  <tie> indicates tied notes, <notations><tied> indicates ties in the notation.
                    //  If both occur, only ties in the notation will take priority.
                    //  If only <tie> occurs, we add a <tied type='start|stop'> from there since it's not reflected in the notations.
                    foreach (var t in xmlNote.Ties)
                    {
                        // A tie from a bare <tie> element is registered with a null second
                        // argument and the tie's orientation.
                        MusicXmlAnnotations.AddTie(note, _ties, _partConverter, t.Type, null, t.Orientation);
                    }
                }
            }

            if (xmlNote.Accidental != null)
            {
                // The accidental is reported against the score import, which is the same object as
                // Import.
                MusicXmlAnnotations.AddNoteAccidental(note, _partConverter.ScoreConverter.Imported, xmlNote.Accidental.Value);
            }

            //  In case there are more occurrences of note beaming than previously defined,
            //  ensure that we flag those as well
            if (xmlNote.Beam.Any() && xmlNote.Grace == null)
            {
                // Beams are stored on the mark, so every chord note adds its beam levels to the
                // same BeamFlags. Grace notes never touch the mark's beams.
                var beams = currentMark.Beams ?? new BeamFlags(null);
                foreach (var beam in xmlNote.Beam)
                    beams.SetBeam(MusicXmlAnnotations.ParseEnum<BeamFlag>(Import, beam.Value), unchecked((ushort)(beam.Number ?? 1)));
                currentMark.Beams = beams;
            }

            if (xmlNote.Stem != null)
            {
                // Stem values are matched case-insensitively, and "none" sets no stem flag.
                switch (xmlNote.Stem.Value.ToLowerInvariant())
                {
                    case "up":
                        note.Flags |= NoteFlag.StemUp;
                        break;
                    case "down":
                        note.Flags |= NoteFlag.StemDown;
                        break;
                    case "none":
                        break;
                    default:
                        Import.AddWarning("Stem", $"XML {xmlNote} had unknown stem {xmlNote.Stem.Value.ToLowerInvariant()}");
                        break;
                }
            }
            else if (xmlNote.Rest == null && BeatFragments.HasStem(note.BeatFragment))
            {
                //  Auto-assign up or down stem
                if (_voiceOrder.Count > 1)
                {
                    // Voices are ranked by ascending average pitch, and threshold is half the
                    // count rounded up. Because == compares the two comparisons, on staff id 0 the
                    // lower voices get StemUp and the rest StemDown, and other staves reverse
                    // this. For example, with 3 voices and threshold 2, indices 0 and 1 are up and
                    // index 2 is down on staff 0. A voice not in the list gets index -1 and joins
                    // the lower group.
                    int threshold = (int)Math.Ceiling(_voiceOrder.Count / 2.0);
                    int index = _voiceOrder.IndexOf(note.Voice);
                    note.Flags |= index < threshold == Staff.Id > 0 ? NoteFlag.StemDown : NoteFlag.StemUp;
                }
                else
                {
                    var clef = GetClefAtBeat(currentMark.BeatNumber);
                    // With one voice or none, the stem direction comes from the clef's default for
                    // this note.
                    note.Flags |= ClefSigns.IsStemDownByDefault(clef.Sign, note) ? NoteFlag.StemDown : NoteFlag.StemUp;
                }
            }

            if (xmlNote.Cue != null)
            {
                note.Flags |= NoteFlag.Cue;
            }

            if (xmlNote.Grace != null)
            {
                Log.Debug("[GRACE] {@grace} = {dur}", xmlNote.Grace, additiveBeats);
                // A slashed grace note is flagged as acciaccatura, and any other grace note as
                // appoggiatura.
                if (xmlNote.Grace.Slash == true)
                    note.Flags |= NoteFlag.Acciacatura;
                else
                    note.Flags |= NoteFlag.Appoggiatura;
            }
            else if (currentMark.BeatDuration <= 0)
            {
                //  Technically this should never happen unless we're on enharmonic
                Import.AddWarning("Duration", $"XML {xmlNote} yielded {currentMark}");
            }
            // Notations are applied after the note is in the mark, so they can see the whole mark
            // and the tie tracker.
            MusicXmlAnnotations.AddMarkNotations(currentMark, _ties, _partConverter, note, xmlNote.Notations.ToArray());
            if (xmlNote.TimeModification != null)
            {
                _partConverter.ApplyTimeModification(xmlNote.TimeModification, note);
            }

            foreach (var lyric in xmlNote.Lyric)
            {
                _partConverter.ApplyLyrics(lyric, note);
            }

            // The message shows BeatDuration, although the check is on AdvanceBeats.
            if (note.AdvanceBeats < 0)
                throw new SystemException($"Advance {note.BeatDuration} in measure {CurrentMeasure.Id}");
            return (currentMark, note);
        }

        /// <summary>
        /// Find the clef in place at the given beat number.  Creates a default clef if none exists.
        /// </summary>
        private MusicClef GetClefAtBeat(long beatNum)
        {
            // With no recorded clef, the staff's default clef is used for every beat.
            if (!_clefs.Any()) return Staff!.GetDefaultClef();
            var beats = _clefs.Keys.ToList();
            beats.Sort();
            // The clef in force is the last one at or before the beat. For example, with clefs at
            // 0 and 960, beat 500 uses the clef at 0.
            var before = beats.FindLastIndex(b => b <= beatNum);
            // A beat earlier than every recorded clef throws. For example, beat 0 throws when the
            // only clef is at 480.
            if (before < 0) throw new ArgumentException($"{beatNum} out of range for {string.Join(", ", beats)}");
            return _clefs[beats[before]];
        }

        public void SetClefAtBeat(long beat, MusicClef clef)
        {
            // A later clef at the same beat replaces the earlier one.
            _clefs[beat] = clef;
            // The owning measure is recorded only when one exists, and FinalizeStaff uses it to
            // search that measure first.
            if (CurrentMeasure != null)
                _clefMeasures[beat] = CurrentMeasure;
        }

        /// <summary>
        /// Fills the measure with rests if a <backup/> or <forward/> has not filled it.
        /// </summary>
        private long FillMeasure(Measure measure, long? length = null)
        {
            // Pickup measures are never padded with rests.
            if (measure.Flags.HasFlag(MeasureFlag.Pickup))
            {
                return SongBeatSpans.GetBeatEndNumber(measure);
            }
            //  MusicXML puts things into measures based on <backup>s and <forward>s,
            //  but Veldetro does not.  We can invent rests to make up the difference.
            long beatEnd = SongBeatSpans.GetBeatEndNumber(measure);
            long existingBeats = measure.BeatNumber;
            long noteBeatCount = Math.Max(0, measure.NoteBeatDuration);
            // An explicit length, passed as the overflow from FinalizeCurrentMeasure, overrides
            // the tempo's measure length.
            long measureMilliBeats = length ?? measure.Tempo.MeasureBeatDuration;
            // For example, a 1920-unit measure holding 1440 units of notes gets a 480-unit rest at
            // its start beat plus 1440. A negative remainder adds nothing.
            long remainder = measureMilliBeats - noteBeatCount;
            // The end beat is computed before any rest is added, so the returned value does not
            // include the invented rest.
            if (remainder == 0) return beatEnd;
            if (remainder > 0)
            {
                // No voice is passed, so an existing mark at that beat is reused. Otherwise a new
                // mark is made in the default voice.
                AddMark(measure, existingBeats + noteBeatCount, config: mark =>
                {
                    var mpql = _partConverter.ScorePart.GetTempoAtBeatNumber(mark.BeatNumber).Divisions;
                    var note = mark.CreateChildModelId<Note, long>(mark.Notes.Count);
                    note.Flags |= NoteFlag.Rest;
                    note.BeatFragment = BeatFragments.FromMilliBeats(remainder, mpql);
                    // A remainder too short to be at least a 96th throws rather than producing an
                    // unrenderable rest.
                    if (note.BeatFragment < BeatFragment.Ninety6th) throw new ArgumentException($"Fragment {note.BeatFragment} | {remainder} | {mpql}");
                    note.BeatDuration = remainder;
                    var clef = GetClefAtBeat(mark.BeatNumber);
                    note.NoteLetter = ClefSigns.GetStaffMiddleLetter(clef.Sign);
                    note.NoteOctave = ClefSigns.GetStaffRestOctave(clef.Sign);
                    mark.Notes.Add(note);
                });
            }
            return beatEnd;
        }

        /// <summary>
        /// Closes the current measure, filling the remaining space with a rest,
        /// or flagging it as a pickup measure if it is partial.
        /// </summary>
        public void FinalizeCurrentMeasure(bool isPartialMeasure, long? overflow = null)
        {
            // This creates a measure if none exists, so the calls below always have a current
            // measure.
            EnsureCurrentMeasure();
            if (!isPartialMeasure)
            {
                FillMeasure(CurrentMeasure, overflow);
            }
            else
            {
                // A partial measure is flagged as a pickup instead of being padded.
                CurrentMeasure.Flags |= MeasureFlag.Pickup;
            }
            if (overflow != null)
            {
                // Overflow is flagged whether or not the measure was padded.
                CurrentMeasure.Flags |= MeasureFlag.Overflow;
            }
        }

        /// <summary>
        /// Finishes open ties and attaches the clefs to the marks at their beats
        /// </summary>
        public void FinalizeStaff()
        {
            // Ties on the last mark are closed first, then every tie still open.
            if (CurrentMark != null) _ties.Finish(CurrentMark);
            CurrentMark = null;
            _ties.FinishAll();
            // All marks of the staff are gathered as the last-resort search for a clef's owner.
            var allMarks = Staff.Measures.SelectMany(m => m.Marks).ToList();
            foreach (var beat in _clefs.Keys)
            {
                Mark? owner = null;
                if (_clefMeasures.TryGetValue(beat, out Measure? measure))
                {
                    //  Look for the first mark within the owner measure that is on the same beat or later.
                    //  Sometimes the <clef> appears before a chord, so we should add it to the first note.
                    owner = measure!.Marks!.Where(m => m.BeatNumber >= beat).OrderBy(m => m.BeatNumber).FirstOrDefault();

                    //  If it wasn't anywhere in that measure after the beat, maybe the
                    //  clef misaligned the measure by one note: find future notes
                    int next = Staff.Measures.IndexOf(measure) + 1;
                    // IndexOf returns -1 for a measure no longer in the staff, which makes next 0.
                    // The next > 0 test skips that case.
                    if (owner == null && next > 0 && next < Staff.Measures.Count)
                    {
                        owner = Staff.Measures[next].Marks!.OrderBy(m => m.BeatNumber).FirstOrDefault();
                    }
                }
                // If no owner was found, the first mark anywhere at or after the beat is used. If
                // there is none, the clef is only logged as unattached.
                if (owner is null) owner = allMarks.FirstOrDefault(m => m.BeatNumber >= beat);
                if (owner is null)
                    Import.Log.Warning("[CLEF] could not attach beat #{beat}", beat);
                else
                    owner.Clef = _clefs[beat];
            }
        }
        private Mark AddMark(Measure measure, long? beatNumber, ushort? voice = null, Action<Mark>? config = null)
        {
            // Ties on the previous mark are finished before any mark is returned, even when the
            // same mark is returned again.
            if (CurrentMark != null) _ties.Finish(CurrentMark);
            long existingBeats = beatNumber ?? CurrentBeat;
            // Marks are indexed by beat and then by voice, so each voice gets its own mark at a
            // shared beat.
            if (!_marks.ContainsKey(existingBeats)) _marks.Add(existingBeats, new());
            Mark? mark = null;
            // An explicit voice, or an empty beat, looks up or creates the mark for that voice. A
            // call without a voice at an occupied beat reuses the first mark there, which
            // FillMeasure relies on.
            if (voice != null || !_marks[existingBeats].Any())
            {
                var voice2 = voice ?? _defaultVoice;
                if (!_marks[existingBeats].TryGetValue(voice2, out mark))
                {
                    // The mark id is the beat number, not an index.
                    mark = measure.CreateChildModelId<Mark, long>(existingBeats);
                    _marks[existingBeats][voice2] = mark;
                    measure.Marks!.Add(mark);
                }
                mark.Id = existingBeats;
                mark.Voice = voice2;
            }
            else
            {
                mark = _marks[existingBeats].Values.First();
            }
            // Marks can be added at earlier beats after a backup, so the measure's marks are
            // re-sorted by beat each time.
            measure.Marks.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
            config?.Invoke(mark);
            // Every mark returned here becomes CurrentMark, which the next chord note attaches to.
            return CurrentMark = mark;
        }

        public Staff Staff { get; }
        /// <summary>
        /// The current measure is always the last one in the staff, or null when the staff has
        /// none.
        /// </summary>
        public Measure? CurrentMeasure => Staff.Measures!.LastOrDefault();
        public Mark? CurrentMark { get; private set; }
        /// <summary>
        /// The beat position is owned and advanced by the part converter, not by this class.
        /// </summary>
        public long CurrentBeat => _partConverter.CurrentBeat;
        /// <summary>
        /// Outer key is the beat and inner key is the voice. Marks are never removed from this
        /// index.
        /// </summary>
        private readonly Dictionary<long, Dictionary<ushort, Mark>> _marks = new();
        private readonly Dictionary<long, MusicClef> _clefs = new();
        /// <summary>
        /// Clef beats are mapped to the measure that was current when the clef was set.
        /// </summary>
        private readonly Dictionary<long, Measure> _clefMeasures = new();
        private readonly OpenTies _ties;
        private ScoreImport Import => _partConverter.ScoreConverter.Imported;
        private readonly MusicXmlPartConverter _partConverter;
        /// <summary>
        /// Voice numbers are sorted by ascending average written pitch. Stem assignment and the
        /// default voice both use this order.
        /// </summary>
        private List<ushort> _voiceOrder { get; }
        /// <summary>
        /// The default voice is 1 when the staff has no pitched notes.
        /// </summary>
        private ushort _defaultVoice = 1;

        public MusicXmlStaffConverter(MusicXmlPartConverter partConverter, Staff staff, List<Generated.Note> staffNotes) : base(partConverter.Context)
        {
            Staff = staff;
            _partConverter = partConverter;

            // Only pitched notes count, and notes without a voice are grouped as voice 0. Each
            // voice's average is the mean semitone of its notes.
            var averagePitches = staffNotes.Where(n => n.Pitch != null)
                .GroupBy(n => (ushort?)(n.Voice?.Value ?? 0)).ToDictionary(g => g.Key!.Value, g => g.Average(n => GetPitchSemitone(n.Pitch!.Step!.Value, n.Pitch.Octave!.Value)));
            _voiceOrder = averagePitches.Keys.ToList();
            _voiceOrder.Sort((a, b) => averagePitches[a].CompareTo(averagePitches[b]));
            // The lowest-pitched voice becomes the default for notes without a voice.
            if (_voiceOrder.Any()) _defaultVoice = _voiceOrder.First();
            _ties = new OpenTies();
        }

        internal bool HandleBarline(Generated.Barline barline)
        {
            bool updateOctave = false;
            // Only "forward" sets a left repeat. Any other non-null direction sets a right repeat.
            switch (barline.Repeat?.Direction.ToLower())
            {
                case "forward":
                    EnsureCurrentMeasure().BarStyleLeft |= MeasureBarStyle.Repeat;
                    break;
                case null:
                    break;
                default:
                    EnsureCurrentMeasure().BarStyleRight |= MeasureBarStyle.Repeat;
                    break;
            }
            foreach (var fermata in barline.Fermata)
            {
                // A fermata of type "inverted" sets the inverted flag, and any other fermata,
                // including one with no type, sets the plain flag.
                if (fermata.Type?.ToLowerInvariant() == "inverted")
                    EnsureCurrentMeasure().Flags |= MeasureFlag.FermataInverted;
                else EnsureCurrentMeasure().Flags |= MeasureFlag.Fermata;
            }
            if (barline.BarStyle != null)
            {
                switch (barline.Location?.ToLowerInvariant())
                {
                    // A missing location is treated as "right".
                    case null:
                    case "right":
                        EnsureCurrentMeasure().BarStyleRight |= GetBarStyle(barline.BarStyle!.Value);
                        // Only a right-side bar style that counts as a segment break makes this
                        // return true.
                        updateOctave |= EnsureCurrentMeasure().BarStyleRight.IsSegmentBreak();
                        break;
                    case "left":
                        EnsureCurrentMeasure().BarStyleLeft |= GetBarStyle(barline.BarStyle!.Value);
                        break;
                    case "middle":
                        EnsureCurrentMeasure().BarStyleMiddle |= GetBarStyle(barline.BarStyle!.Value);
                        break;
                    default:
                        Import.AddUnsupported("Barline.BarStyle.Location." + barline.Location!.ToLowerInvariant());
                        break;
                }
            }
            return updateOctave;
        }

        private MeasureBarStyle GetBarStyle(string v)
        {
            // Bar style names are matched case-sensitively, unlike the location and repeat
            // direction.
            switch (v)
            {
                case "none":
                    return MeasureBarStyle.None;
                case "dashed":
                    return MeasureBarStyle.Dashed;
                case "dotted":
                    return MeasureBarStyle.Dotted;
                case "regular":
                    return MeasureBarStyle.Light;
                case "heavy":
                    return MeasureBarStyle.Heavy;
                case "short":
                    return MeasureBarStyle.Short;
                case "tick":
                    return MeasureBarStyle.Tick;
                case "heavy-heavy":
                    return MeasureBarStyle.Heavy | MeasureBarStyle.HeavySecond;
                case "heavy-light":
                    return MeasureBarStyle.Heavy | MeasureBarStyle.LightSecond;
                case "light-heavy":
                    return MeasureBarStyle.Light | MeasureBarStyle.HeavySecond;
                case "light-light":
                    return MeasureBarStyle.Light | MeasureBarStyle.LightSecond;
            }
            // An unknown style is reported as unsupported and adds no bar style flags.
            Import.AddUnsupported("Barline.BarStyle." + v);
            return MeasureBarStyle.None;
        }
    }
}
