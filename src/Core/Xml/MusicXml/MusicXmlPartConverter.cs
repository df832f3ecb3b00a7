/*
 * Converts one partwise MusicXML part into the application's ScorePart model. Convert walks the
 * part's measures in order and keeps a running CurrentBeat in the part's division units. It sends
 * each measure child either to a per-staff MusicXmlStaffConverter or to handlers here that create
 * spans, jumps, signatures, clefs and import records. A span opened by a "start" element stays in
 * ScorePart.Spans and is found again later by number, staff, voice or flags, then extended when
 * its "stop" or "continue" arrives. Stops that appear before their start are held in pending
 * collections until the start shows up. After the last measure, open endings are closed, spans are
 * sorted by beat and renumbered, and voice numbers are checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;
using IZ.Core.Utils;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;
using Veldetro.Core.Xml.MusicXml.Exceptions;
using Veldetro.Core.Xml.MusicXml.Generated;
using IZ.Core.Contexts;
using Note = Veldetro.Core.Songs.Scores.Note;
using ScorePart = Veldetro.Core.Songs.Scores.ScorePart;

namespace Veldetro.Core.Xml.MusicXml
{
    public class MusicXmlPartConverter : LogicBase
    {
        /// <summary>
        /// Set only after Convert finishes, so a second call returns the same ScorePart without
        /// converting again. If a conversion throws, this stays false.
        /// </summary>
        private bool _converted;
        /// <summary>
        /// Beat of the most recent forward repeat. It starts at 0, so a backward repeat with no
        /// forward repeat before it spans from the start of the part.
        /// </summary>
        private long _repeatFrom;
        /// <summary>
        /// Volta endings whose stop has not arrived yet. The key is the sorted, comma-joined list
        /// of ending numbers (e.g. "1,2"), and the value holds the start beat and the display
        /// label.
        /// </summary>
        private readonly Dictionary<string, (long BeatNumber, string Label)> _endings = new();
        private readonly List<MusicXmlStaffConverter> _staves = new();
        /// <summary>
        /// One printed tempo text span per beat. A later tempo change at the same beat reuses the
        /// span and overwrites its text instead of adding a second one.
        /// </summary>
        private Dictionary<long, WordsSpan> _tempoWords = new();
        /// <summary>
        /// Ending stops or discontinues seen before their start, keyed the same way as _endings.
        /// Item1 is the beat of the stop and Item2 is its type.
        /// </summary>
        private readonly Dictionary<string, Tuple<long, string>> _missingEndings = new();
        private readonly PartPartwise _scorePartwise;
        /// <summary>
        /// Every note of the part grouped by zero-based staff index. It is rebuilt at the start of
        /// Convert, before any staff converter is created, so each new converter receives its list.
        /// </summary>
        private Dictionary<uint, List<Generated.Note>> _staffNotes = new();
        /// <summary>
        /// Slur-like stops whose start span was not found yet, stored as (slip type, number, stop
        /// notes). A later start with the same type and number closes itself against an entry here.
        /// </summary>
        private readonly List<(SlipType, uint?, Note[])> _pendingSlipStops = new();
        public readonly MusicXmlScoreConverter ScoreConverter;
        /// <summary>
        /// Backing field for CurrentBeat. It is written directly only here; every other write goes
        /// through the validating setter.
        /// </summary>
        private long _currentBeat;
        /// <summary>
        /// Segno identifiers already used in this part, so a repeated identifier produces a warning
        /// instead of a second Segno jump.
        /// </summary>
        private readonly List<string> _segnoIds = new();
        private readonly List<string> _codaIds = new();
        /// <summary>
        /// The last words span created from a direction, paired with that direction. A dashes start
        /// in the same direction marks this span as dashed.
        /// </summary>
        private (Direction, WordsSpan)? _directionWords;

        /// <summary>
        /// Flattens the marks of every measure on every staff and keeps those whose beat lies
        /// inside the range. The result is a new list.
        /// </summary>
        public List<Mark> GetMarksInRange(BeatRange range)
        {
            return _staves.SelectMany(s => s.Staff.Measures.SelectMany(m => m.Marks.Where(ma => range.ContainsBeat(ma)))).ToList();
        }

        /// <summary>
        /// Only stores its collaborators. No conversion happens until Convert is called.
        /// </summary>
        internal MusicXmlPartConverter(IZContext context, ScorePart scorePart, PartPartwise scorePartwise, MusicXmlScoreConverter scoreConverter, ScorePart lastPart) : base(context)
        {
            _scorePartwise = scorePartwise;
            ScoreConverter = scoreConverter;
            ScorePart = scorePart;
        }

        /// <summary>
        /// Reads and writes the score converter's tempo, so a tempo change made while converting
        /// one part is seen by the others.
        /// </summary>
        public double Bpm
        {
            get => ScoreConverter.Bpm;
            set => ScoreConverter.Bpm = value;
        }

        public ScorePart ScorePart { get; }

        private ScoreImport Import => ScoreConverter.Imported;

        public long CurrentBeat
        {
            get => _currentBeat;
            private set
            {
                // A negative beat is rejected here, which is why SkipBackward clamps to zero
                // before assigning.
                if (value < 0L) throw new ArgumentException($"Beat {value} is below zero");
                _currentBeat = value;
            }
        }

        /// <summary>
        /// Zero-based index of the measure being converted. Measure-style spans store it as text in
        /// StartId and StopId.
        /// </summary>
        public long CurrentMeasureIdx { get; private set; }

        /// <summary>
        /// Resolves a step letter plus an optional alter to a spelled note. It adds the alter in
        /// semitones to the letter's pitch, then picks the enharmonic spelling that keeps the same
        /// letter. For example, "B" with alter -1 lands on the B-flat pitch, and the spelling with
        /// letter B (B-flat) is chosen over A-sharp. Only the first character of the step is read.
        /// The alter is truncated to whole semitones, so 0.5 counts as 0.
        /// </summary>
        private static NoteProperName GetNoteValueAlter(string value, decimal? alter = null)
        {
            var step = value[0];
            var keyLetter = NoteNames.ToNoteLetter(step);
            if (!keyLetter.HasValue) throw new ArgumentException("Note step '" + value + "' is not a letter");
            var noteName = NoteNames.AddSemitones(NoteLetters.ToNoteName(keyLetter.Value), (short)(alter ?? 0M));
            var properName = NoteNames.GetPossibleNoteProperNames(noteName);
            var key = properName.FindIndex(n => NoteProperNames.ToNoteLetter(n) == keyLetter);
            // Thrown when none of the possible spellings of the shifted pitch uses the original
            // letter.
            if (key < 0) throw new SystemException($"{value}+{alter} not found for {noteName} in {string.Join(", ", properName)}");
            return properName[key];
        }

        /// <summary>
        /// Builds a chord symbol at CurrentBeat. The kind string selects the interval set, and the
        /// root and bass each become a KeyedChord sharing that interval and the key signature in
        /// force at the beat. Degree elements become harmonic alterations. Any exception inside the
        /// try block, such as an unknown kind name or an unparsable degree type, is logged and
        /// reported as a warning, and that chord is skipped.
        /// </summary>
        private void ApplyHarmony(Harmony harmony)
        {
            var kind = harmony.Kind.Value?.ToLower();
            // The free-text kind is used when the kind value is missing or is "other" and text is
            // present.
            if (kind is null or "other" && harmony.Kind.Text != null) kind = harmony.Kind.Text;

            if (string.IsNullOrWhiteSpace(kind))
            {
                Import.AddWarning("Harmony", "No kind value for " + harmony, null);
                return;
            }

            try
            {
                var root = harmony.Root is {} r ? GetNoteValueAlter(r.RootStep.Value, r.RootAlter?.Value) : (NoteProperName?)null;

                var bass = harmony.Bass is {} ba ? GetNoteValueAlter(ba.BassStep.Value, ba.BassAlter?.Value) : (NoteProperName?)null;
            
                var interval = MusicIntervals.FromName(kind);
                var beat = CurrentBeat;
                var keySignature = ScorePart.GetKeySignature(beat);

                // This check comes after the interval lookup, so an unknown kind is reported
                // through the catch even when there is no root or bass.
                if (root == null && bass == null)
                {
                    Import.AddWarning("Harmony", "Neither root nor bass provided", null);
                    return;
                }
                
                ScoreConverter.Imported.AddChord(CurrentBeat, new KeyedHarmony(
                    root is {} rt ? new KeyedChord(rt, interval, keySignature) : null,
                    bass is {} b ? new KeyedChord(b, interval, keySignature) : null,
                    harmony.Degree.Select(d => new HarmonicAlteration((int)d.DegreeValue.Value, Enum.Parse<HarmonicOp>(d.DegreeType.Value, true), (int)d.DegreeAlter.Value)).
                    ToArray()));
            }
            catch (Exception e)
            {
                ZContexts.Error(Log, e, "Harmony");
                Import.AddWarning("Harmony", "Unable to create interval from " + kind, e);
            }
        }

        /// <summary>
        /// The duration is truncated to whole divisions (1.5 becomes 1) and CurrentBeat advances
        /// without any note being placed.
        /// </summary>
        private void SkipForward(decimal xmlDuration)
        {
            var duration = (long)xmlDuration;
            CurrentBeat += duration;
        }

        private void SkipBackward(decimal xmlDuration)
        {
            var duration = (long)xmlDuration;
            // Clamped at zero so the CurrentBeat setter never throws. Convert clamps it further to
            // the start of the measure.
            CurrentBeat = Math.Max(0L, CurrentBeat - duration);
        }

        /// <summary>
        /// Records a tempo change at CurrentBeat plus the direction offset and updates the shared
        /// Bpm. When the tempo is printed, an italic words span at that beat shows the tempo
        /// truncated to an integer. For example, 120.5 appears as "120bpm".
        /// </summary>
        private ScoreTempo ChangeBpm(double bpm, double? qpb, long offset, bool printed = true)
        {
            Bpm = bpm;
            var beat = CurrentBeat + offset;
            var sc = ScorePart.SetBpm(beat, bpm, qpb);
            if (!printed) return sc;
            if (!_tempoWords.TryGetValue(beat, out var words))
            {
                words = _tempoWords[beat] = CreateSpan<WordsSpan>(beat, 1);
            }

            words.Flags |= SpanFlag.Italic;
            SetSpanText(words, $"{(int)sc.Bpm}bpm");
            return sc;
        }

        /// <summary>
        /// Appends staves until the requested count is reached and never removes any. A new staff's
        /// id is the current number of staves, which is also the key it looks up in _staffNotes. A
        /// staff with no notes gets an empty list.
        /// </summary>
        private void EnsureStaffCount(uint numStaves)
        {
            while (_staves.Count < numStaves)
            {
                var staff = ScorePart.CreateChildModelId<Songs.Scores.Staff, long>(ScorePart.Staves.Count);
                ScorePart.Staves.Add(staff);
                _staves.Add(new MusicXmlStaffConverter(this, staff, _staffNotes.TryGetValue((uint)staff.Id, out var list) ? list : new List<Generated.Note>()));
            }
        }

        /// <summary>
        /// Tracks volta endings by their set of numbers. For example, a number attribute of "2,1"
        /// is parsed, invalid entries are dropped, and the rest are sorted into the key "1,2". When
        /// the element has no text, the label becomes "1, 2.". A start records the beat, and a stop
        /// or discontinue closes the matching start. A stop that arrives before its start is kept
        /// in _missingEndings.
        /// </summary>
        private void HandleEnding(Ending end)
        {
            var nums = end.Number.Split(",").Select(e => MusicXmlAnnotations.TryParseInt(Import, e, out var n) ? n : -1).Where(e => e >= 0).ToList();
            nums.Sort();
            var key = string.Join(",", nums);
            var type = end.Type.ToLowerInvariant();
            var label = !string.IsNullOrWhiteSpace(end.Value) ? end.Value.Trim() : string.Join(", ", nums) + ".";
            if (type == "start")
            {
                _endings[key] = (CurrentBeat, label);
                if (_missingEndings.TryGetValue(key, out var m))
                {
                    // The pending stop beat comes before the current start beat, so FinalizeEnding
                    // warns and swaps them. For example, a stop at 400 followed by a start at 800
                    // yields an ending from 400 to 800.
                    FinalizeEnding(CurrentBeat, m.Item1, label, m.Item2);
                    _missingEndings.Remove(key);
                }
            }
            else if (type == "stop" || type == "discontinue")
            {
                if (_endings.TryGetValue(key, out var l))
                {
                    FinalizeEnding(l.BeatNumber, CurrentBeat, l.Label, type);
                    _endings.Remove(key);
                }
                else
                {
                    _missingEndings[key] = new Tuple<long, string>(CurrentBeat, type);
                }
            }
            else
            {
                Import.AddUnsupported("Ending." + type);
            }
        }

        /// <summary>
        /// Creates an Ending jump at the start beat that lasts until the end beat. A discontinue
        /// gets NumberingContinue. Every other case, including a null type from endings still open
        /// at the end of the part, gets Stop.
        /// </summary>
        private void FinalizeEnding(long startBeat, long endBeat, string label, string type = null)
        {
            var discontinue = type == "discontinue";
            if (endBeat < startBeat)
            {
                Import.AddWarning("Ending", $"End beat {endBeat} is less than the start beat {startBeat}", null);
                (startBeat, endBeat) = (endBeat, startBeat);
            }

            var jump = AddJump(JumpType.Ending, startBeat, label);
            jump.BeatDuration = endBeat - startBeat;
            jump.Flags |= discontinue ? SpanFlag.NumberingContinue : SpanFlag.Stop;
        }

        /// <summary>
        /// A forward repeat records the current beat and clears open endings. Any other direction
        /// closes a Repeat jump from that recorded beat. For example, forward at 960 and backward
        /// at 3840 give a jump at 960 lasting 2880. _repeatFrom is not reset afterwards, so a
        /// second backward repeat without a new forward repeat starts at the same beat.
        /// </summary>
        private void HandleRepeat(Repeat repeat)
        {
            if (repeat.Direction?.ToLowerInvariant() == "forward")
            {
                _repeatFrom = CurrentBeat;
                _endings.Clear();
            }
            else
            {
                var jump = AddJump(JumpType.Repeat, _repeatFrom);
                jump.BeatDuration = CurrentBeat - _repeatFrom;
                if (repeat.AfterJump.GetValueOrDefault()) jump.Flags |= SpanFlag.AfterJump;
                // Times is stored as the repeat count in Val1.
                if (repeat.Times.HasValue) jump.Val1 = (long)repeat.Times.Value;
                // Each recognized winged value adds Curved, and the two "double-" forms also add
                // Double.
                if (repeat.Winged?.ToLowerInvariant() == "straight") jump.Flags |= SpanFlag.Curved;
                if (repeat.Winged?.ToLowerInvariant() == "curved") jump.Flags |= SpanFlag.Curved;
                if (repeat.Winged?.ToLowerInvariant() == "double-straight") jump.Flags |= SpanFlag.Curved | SpanFlag.Double;
                if (repeat.Winged?.ToLowerInvariant() == "double-curved") jump.Flags |= SpanFlag.Curved | SpanFlag.Double;
            }
        }

        /// <summary>
        /// The whole conversion runs once. Notes are indexed per staff, staves are created, and
        /// each measure's children are dispatched in document order. Measure lengths are then
        /// settled and every staff is finalized. Open endings are closed, and spans are sorted,
        /// renumbered and checked against the part length.
        /// </summary>
        internal ScorePart Convert()
        {
            if (_converted) return ScorePart;

            // Build dictionary of staff notes
            _staffNotes = _scorePartwise.Measure
                .SelectMany<MeasurePartwise, Generated.Note>(m => m.Children.Where(c => c is Generated.Note).Cast<Generated.Note>())
                .GroupBy(n => (n.Staff?.Value ?? 1U) - 1)
                .ToDictionary(g => g.Key, g => g.ToList());

            // The staff count comes from the whole part so that every staff exists before the
            // first measure. Notes without a staff count as staff 1.
            EnsureStaffCount(GetStaffCount());
            int numMeasures = _scorePartwise.Measure.Count;
            
            // Drops trailing measures that contain no note. For example, if measures 9 and 10 of
            // 10 are noteless, numMeasures ends at 8. If no measure has a note, it reaches 0 and
            // nothing is converted.
            for (int idx = numMeasures - 1; idx >= 0; idx--)
            {
                if (_scorePartwise.Measure[idx].Children.Any(c => c is Generated.Note)) break;
                numMeasures = idx;
            }
            
            CurrentMeasureIdx = 0;
            while (CurrentMeasureIdx < numMeasures)
            {
                var measure = _scorePartwise.Measure[(int)CurrentMeasureIdx];
                
                // Every staff opens its measure before any child is read, so barlines, print flags
                // and clefs always have a current measure to target.
                foreach (var staff in _staves) staff.AddMeasure();
                
                var isImplicit = measure.Implicit.GetValueOrDefault();
                // CurrentBeat restarts at the first staff's measure start on every measure, so
                // drift from a previous measure's backups or forwards does not carry over.
                CurrentBeat = _staves.First().CurrentMeasure.BeatNumber;
                var measureStart = CurrentBeat;
                // Staff of the first note since the measure start or the last backup. While it is
                // null, notes go to the first staff converter.
                uint? staffIdx = null;
                
                if (measure.NonControlling.GetValueOrDefault())
                {
                    foreach (var curStaff in _staves)
                    {
                        curStaff.CurrentMeasure.Flags |= MeasureFlag.NonControlling;
                    }
                }
                
                foreach (var child in measure.Children)
                {
                    if (child is Generated.Note note)
                    {
                        // notes on staff#1 are not always specified, keep track of the current staff
                        if (staffIdx == null) staffIdx = note.Staff?.Value;
                        // Notes are routed through the converter for the tracked staff. The second
                        // argument is null when the note is on that staff, otherwise it is the
                        // note's zero-based staff. For example, with staffIdx null, a note marked
                        // staff 2 passes 1. The beat then advances by whatever the staff converter
                        // reports.
                        var result = GetStaffConverter(staffIdx).AddMeasureNote(note, (staffIdx == note.Staff?.Value ? null : note.Staff?.Value - 1));
                        var mn = result.Item2;
                        CurrentBeat += mn.AdvanceBeats;
                    }
                    else if (child is Barline barline)
                    {
                        // Every staff sees the barline. Repeats, endings, segno and coda then
                        // become part-wide jumps at CurrentBeat, using identifiers taken from the
                        // barline attributes.
                        foreach (var staff in _staves) staff.HandleBarline(barline);

                        if (barline.Repeat != null) HandleRepeat(barline.Repeat);
                        if (barline.Ending != null) HandleEnding(barline.Ending);
                        if (barline.Segno != null)
                            ApplySegno(barline.Segno, 0L, barline.SegnoAttribute);
                        if (barline.Coda != null)
                            ApplyCoda(barline.Coda, 0L, barline.CodaAttribute);

                        if (barline.WavyLine != null) Import.AddUnsupported("Measure.Barline.WavyLine");
                        if (barline.Footnote != null) Import.AddUnsupported("Footnote");
                    }
                    else if (child is Attributes attribute)
                    {
                        SetAttributes(attribute);
                    }
                    else if (child is Direction direction)
                    {
                        // Only a metronome marks a direction as printed. Without one, a sound
                        // tempo still changes the tempo, but silently, truncated to an integer
                        // (96.7 becomes 96).
                        var printed = false;
                        var offset = direction.Offset == null ? 0 : (long)direction.Offset.Value;
                        foreach (var type in direction.DirectionType)
                        {
                            printed |= ApplyDirectionType(direction, type, offset);
                        }

                        if (!printed && direction.Sound?.Tempo != null)
                            ChangeBpm((ushort)direction.Sound.Tempo.Value, null, offset, false);
                    }
                    else if (child is Print p)
                    {
                        // Page and system breaks are stored as flags on each staff's current
                        // measure.
                        if (p.NewPage.GetValueOrDefault())
                        {
                            foreach (var curStaff in _staves.Where(s => s.CurrentMeasure != null))
                            {
                                curStaff.CurrentMeasure.Flags |= MeasureFlag.NewPage;
                            }
                        }

                        if (p.NewSystem.GetValueOrDefault())
                        {
                            foreach (var curStaff in _staves.Where(s => s.CurrentMeasure != null))
                            {
                                curStaff.CurrentMeasure.Flags |= MeasureFlag.NewLine;
                            }
                        }
                    }
                    else if (child is Backup backup)
                    {
                        // A backup never moves before the current measure's start. It also resets
                        // staffIdx, so the next note sets the tracked staff again.
                        SkipBackward(backup.Duration.Value);
                        if (CurrentBeat < measureStart) CurrentBeat = measureStart;
                        staffIdx = null;
                    }
                    else if (child is Forward forward)
                        SkipForward(forward.Duration.Value);
                    else if (child is FiguredBass)
                    {
                        Import.AddUnsupported("FiguredBass");
                    }
                    else if (child is Sound)
                    {
                    }
                    else if (child is Harmony harmony) ApplyHarmony(harmony);
                    else if (child is Bookmark bookmark)
                    {
                        // The bookmark name is preferred and the id is the fallback. A blank
                        // result adds no heading.
                        var name = bookmark.Name ?? bookmark.Id;
                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            ApplySongSectionHeading(name, 0);
                        }
                    }
                    else throw new ParseMusicXmlException(Context, child.GetType().Name);
                }

                // Settles where the measure ends. mixedDurations is true when all staves agree on
                // one positive note length that is shorter than the time signature's measure, and
                // it is then treated like an implicit measure.
                var durations = _staves.Select(s => s.CurrentMeasure.NoteBeatDuration).ToList();
                var tempo = _staves.First().CurrentMeasure.Tempo;
                var mixedDurations = durations.Distinct().Count() == 1 &&
                                     durations[0] > 0 &&
                                     durations[0] < tempo.MeasureBeatDuration;
                var measureEnd = durations.Max();
                // Overflow up to max(1, Divisions/16) is ignored. For example, with 480 divisions
                // the tolerance is 30, so notes ending at 1940 in a 1920 measure give null, while
                // 2400 gives 2400. A measure that ends short also gives null, because the
                // difference is negative.
                var actualEnd = measureEnd - tempo.MeasureBeatDuration <= Math.Max(1L, tempo.Divisions / 16L) ? (long?)null : measureEnd;
                foreach (var s in _staves) s.FinalizeCurrentMeasure(isImplicit || mixedDurations, actualEnd);
                CurrentMeasureIdx++;
            }

            foreach (var staff in _staves) staff.FinalizeStaff();

            // Endings never stopped are closed at the beat reached after the last converted child
            // and get the Stop flag.
            foreach (var e in _endings.Values)
            {
                FinalizeEnding(e.BeatNumber, CurrentBeat, e.Label);
            }

            _endings.Clear();
            // Stops that never found a start only produce a warning. No ending span is created for
            // them.
            if (_missingEndings.Any()) Import.AddWarning("Ending", "No start-beat for " + string.Join(", ", _missingEndings.Keys), null);
            
            // Spans get ids equal to their position in beat order. List.Sort is not stable, so
            // spans sharing a beat may end up in any order. A span that starts after the part's
            // end aborts the import.
            ScorePart.Spans.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
            for (var sp = 0; sp < ScorePart.Spans.Count; sp++)
            {
                ScorePart.Spans[sp].Id = sp;
                if (ScorePart.Spans[sp].BeatNumber > ScorePart.BeatDuration)
                    throw new ArgumentException($"Beat {ScorePart.Spans[sp]} > {ScorePart.BeatDuration}");
            }

            // Voices 1 to 4 are treated as one hand and 5 to 8 as the other, according to the
            // warning texts. These checks only warn and never change marks.
            var voices = ScorePart.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).Select(m => m.Voice).Distinct().ToList();
            if (voices.Contains(0)) Import.AddWarning("Voices", "Voice 0 is invalid", null);
            if (!voices.Contains(1) && (voices.Contains(2) || voices.Contains(3) || voices.Contains(4))) Import.AddWarning("Voices", "Voice 1 (RH) is missing", null);
            if (!voices.Contains(5) && (voices.Contains(6) || voices.Contains(7) || voices.Contains(8))) Import.AddWarning("Voices", "Voice 5 (LH) is missing", null);
            if (voices.Any(v => v > 8)) Import.AddWarning("Voices", "Max voice number is 8", null);

            ScorePart.FinalizeImport(Import);
            _converted = true;
            return ScorePart;
        }

        /// <summary>
        /// n is a one-based staff number. Null maps to the first converter.
        /// </summary>
        private MusicXmlStaffConverter GetStaffConverter(uint? n) => _staves[GetStaffNumber((int)(n ?? 0))];

        /// <summary>
        /// Clamps a one-based number into the valid index range. For example, 0 or 1 gives index 0,
        /// and 5 with two staves gives index 1.
        /// </summary>
        private int GetStaffNumber(int num) => Math.Max(0, Math.Min(_staves.Count - 1, num - 1));
        
        private void SetSpanText(ScorePartSpan span, string text)
        {
            // The span reports false when the text had to be cut. The cut text is still kept, with
            // a warning.
            if (!span.SetSpanText(text)) Import.AddWarning("Text", "Text will be truncated", null);
        }
        
        /// <summary>
        /// Returns the last span in ScorePart.Spans of the given type whose Number equals num and
        /// that passes the predicate. A null num matches only spans whose Number is also null.
        /// </summary>
        private TS? GetSpanNumber<TS>(uint? num, Func<TS, bool>? predicate = null) where TS : ScorePartSpan
        {
            return ScorePart.Spans.LastOrDefault(s => s is TS t && t.Number == num && (predicate?.Invoke(t) ?? true)) as TS;
        }

        /// <summary>
        /// Only spans attached to exactly one staff can match, so spans that cover several staves
        /// are never returned here.
        /// </summary>
        private TS? GetSpanStaff<TS>(long staffId, Func<TS, bool>? predicate = null) where TS : ScorePartSpan
        {
            return ScorePart.Spans.LastOrDefault(s => s is TS t && t.StaffIds.Count == 1 && t.StaffIds[0] == staffId && (predicate?.Invoke(t) ?? true)) as TS;
        }

        /// <summary>
        /// Finds the span that a stop or continue should extend, and sets its duration to reach
        /// toBeat. The first try matches the same number among spans starting at or before toBeat.
        /// The second try, used only when no number is given, accepts any span of the type starting
        /// by then. The last resort takes the latest span of the type that is not yet stopped, at
        /// any beat and with any number.
        /// </summary>
        private TS? ExtendSpanNumber<TS>(long toBeat, uint? num, Func<TS, bool>? predicate = null) where TS : ScorePartSpan
        {
            var p = new Func<TS, bool>(s => s.BeatNumber <= toBeat && (predicate?.Invoke(s) ?? true));
            var span = GetSpanNumber(num, p);
            if (span == null && num == null)
            {
                span = ScorePart.Spans.LastOrDefault(s => s is TS t && p((t))) as TS;
            }
            if (span == null)
            {
                span = ScorePart.Spans.LastOrDefault(s => s is TS t && !s.Flags.HasFlag(SpanFlag.Stop) && (predicate?.Invoke(t) ?? true)) as TS;
                // If the fallback span starts after toBeat, start and end are swapped. For
                // example, a span at 960 stopped at 480 becomes a span starting at 480 that lasts
                // 480.
                if (span != null && span.BeatNumber > toBeat)
                {
                    Import.AddDetails(span.TypeName, "Invalid durations; inverted");
                    (span.BeatNumber, toBeat) = (toBeat, span.BeatNumber);
                }
            }

            if (span != null) span.BeatDuration = toBeat - span.BeatNumber;
            return span;
        }

        /// <summary>
        /// Start-like pedal types each create a new span at the direction's beat. A stop closes the
        /// latest open pedal with the same number, and continue or discontinue only extend it. An
        /// import chunk is recorded at the beat for every pedal type.
        /// </summary>
        private void ApplyPedal(Pedal p, long offset, Direction dir)
        {
            Import.AddChunk(CurrentBeat + offset);
            var type = p.Type.ToLowerInvariant();
            if (type is "start" or "change" or "resume" or "sostenuto")
            {
                var span = CreateSpan<PedalSpan>(CurrentBeat + offset, dir, p);
                span.Number = p.Number;
                if (p.Line.GetValueOrDefault()) span.Flags |= SpanFlag.Line;
                else span.Flags |= SpanFlag.Symbol;
                if (p.Sign.GetValueOrDefault() || !span.Flags.HasFlag(SpanFlag.Line)) span.Flags |= SpanFlag.Symbol;
                if (p.Abbreviated.GetValueOrDefault()) span.Flags |= SpanFlag.Abbreviated;
                if (type == "sostenuto") span.Flags |= SpanFlag.Sostenuto;
                if (type == "start") span.Flags |= SpanFlag.Start;
                if (type == "resume") span.Flags |= SpanFlag.Resume;
                if (type == "change") span.Flags |= SpanFlag.Change;
            }
            else if (type == "stop")
            {
                var span = ExtendSpanNumber<PedalSpan>(CurrentBeat + offset, p.Number, s => !s.Flags.HasFlag(SpanFlag.Stop));
                if (span != null)
                {
                    span.Flags |= SpanFlag.Stop;
                    // A pedal stopped at the same beat it started has no length and is marked
                    // Symbol.
                    if (span?.BeatDuration == 0)
                        span.Flags |= SpanFlag.Symbol;
                }
            }
            else if (type is "continue" or "discontinue")
            {
                if (ExtendSpanNumber<PedalSpan>(CurrentBeat + offset, p.Number) == null)
                {
                    Import.AddWarning("Pedal", $"{p.Number} does not exist", null);
                }
            }
            else Import.AddWarning("Pedal", "'" + type + "' is invalid", null);
        }

        /// <summary>
        /// A missing or unrecognized placement matches any span.
        /// </summary>
        private bool SpanPlacementMatch(ScorePartSpan s, string p) => p switch
        {
            "above" => s.Flags.HasFlag(SpanFlag.Above),
            "below" => s.Flags.HasFlag(SpanFlag.Below),
            _ => true
        };

        /// <summary>
        /// The direction's one-based staff is turned into a zero-based index before comparing, and
        /// a missing staff is passed as null.
        /// </summary>
        private bool SpanDirectionMatch(ScorePartSpan s, Direction d) => s.IsSameStaff((ushort?)((d.Staff == null) ? null as ushort? : (ushort)(d.Staff.Value - 1))) && SpanPlacementMatch(s, d.Placement?.ToLowerInvariant());

        /// <summary>
        /// The beat is absolute, so callers add the offset themselves. The method reuses a span of
        /// the same type at that beat, on the same staff and placement, so that for example a
        /// dynamic and a wedge at one point merge into a single DynamicsSpan. It creates a new span
        /// only when none matches.
        /// </summary>
        private TS EnsureSpan<TS>(long beat, Direction d, IScoreSpanXml xml, Func<TS, bool>? predicate = null) where TS : ScorePartSpan, new()
        {
            // beat is absolute
            var span = ScorePart.Spans.LastOrDefault(s => s is TS t && t.BeatNumber == beat && SpanDirectionMatch(t, d) && (predicate?.Invoke(t) ?? true)) as TS;
            if (span == null)
            {
                span = CreateSpan<TS>(beat, d, xml);
            }
            return span;
        }

        private void ApplyDynamics(Dynamics d, long offset, Direction dir)
        {
            var dynamics = EnsureSpan<DynamicsSpan>(CurrentBeat + offset, dir, d);
            // Text-only dynamics reach the span through the callback, which also applies the
            // truncation warning.
            dynamics.Dynamics = MusicXmlAnnotations.ToDynamicsFlags(d, Import, txt => SetSpanText(dynamics, txt));
        }

        private void ApplyWedge(Wedge w, long offset, Direction dir)
        {
            var type = w.Type.ToLowerInvariant();

            if (type == "crescendo" || type == "diminuendo")
            {
                var dynamics = EnsureSpan<DynamicsSpan>(CurrentBeat + offset, dir, w);
                // Hairpin direction is stored as Down for diminuendo and Up for crescendo on the
                // possibly shared dynamics span.
                dynamics.Flags |= (type == "diminuendo" ? SpanFlag.Down : SpanFlag.Up);
                dynamics.Number = w.Number;
            }
            else if (type == "continue" || type == "stop")
            {
                // Only hairpin dynamics spans are extended, so a plain dynamic with the same
                // number is never stretched.
                var span = ExtendSpanNumber<DynamicsSpan>(CurrentBeat + offset, w.Number, ds => ds.IsHairpin);
                if (span == null)
                {
                    // A missing wedge start is recorded as a detail, not a warning.
                    Import.AddDetails("Wedge", $"{type} '{w.Number}' does not exist");
                    return;
                }

                if (type == "stop")
                    span.Flags |= SpanFlag.Stop;
            }
            else Import.AddWarning("Wedge", "'" + type + "' is invalid", null);
        }

        private void ApplyDashes(Dashes dashes, long offset, Direction dir)
        {
            var type = dashes.Type.ToLowerInvariant();

            if (type == "start")
            {
                // Dashes can start only in the same direction as the words span created just
                // before. Without such words, the dashes are reported as unsupported.
                if (_directionWords?.Item1 != dir)
                {
                    Import.AddUnsupported("Direction.Dashes without words");
                    return;
                }
                var span = _directionWords!.Value.Item2;
                span.Flags |= SpanFlag.Dashed;
                span.Number = dashes.Number;
            }
            else if (type == "stop" || type == "continue")
            {
                // Only words spans already marked dashed can be extended.
                var span = ExtendSpanNumber<WordsSpan>(CurrentBeat + offset, dashes.Number, s => s.Flags.HasFlag(SpanFlag.Dashed));
                if (span == null)
                {
                    Import.AddDetails("Dashes", $"{type} '{dashes.Number}' does not exist");
                    return;
                }

                if (type == "stop")
                    span.Flags |= SpanFlag.Stop;
            }
        }

        /// <summary>
        /// Up and down each create an octave span that stores the shift size in Val1. Stop and
        /// continue extend the latest matching span by number.
        /// </summary>
        private void ApplyOctaveShift(OctaveShift o, long offset, Direction dir)
        {
            Import.AddChunk(CurrentBeat + offset);
            var type = o.Type.ToLowerInvariant();
            if (type == "up" || type == "down")
            {
                var span = CreateSpan<OctaveSpan>(CurrentBeat + offset, dir, o);
                span.Val1 = o.Size;
                span.Number = o.Number;
                span.Flags |= type == "up" ? SpanFlag.Up : SpanFlag.Down;
            }
            else if (type == "stop" || type == "continue")
            {
                var span = ExtendSpanNumber<OctaveSpan>(CurrentBeat + offset, o.Number);
                if (span == null)
                {
                    Import.AddWarning("Octave", $"{o.Number} does not exist", null);
                    return;
                }

                if (type == "stop")
                    span.Flags |= SpanFlag.Stop;
            }
            else Import.AddWarning("OctaveShift", "'" + type + "' is invalid", null);
        }

        /// <summary>
        /// Looks for a tuplet on the note's own staff whose voice is unset or equal to the note's
        /// voice, and which starts at the note's beat or covers it.
        /// </summary>
        private TupletSpan? GetTuplet(Note note)
        {
            return GetSpanStaff<TupletSpan>(note.MarkMeasureStaffId,
                ts => (ts.Voice == null || ts.Voice == note.Voice) && (ts.BeatNumber == note.BeatNumber || ts.ContainsBeatNumber(note.BeatNumber)));
        }

        /// <summary>
        /// Fills in the tuplet's actual and normal lengths only when ApplyTuplet has not already
        /// set them. A normal-type element replaces the note's own fragment and dot count. For
        /// example, eighth-note triplets with actual-notes 3 and normal-notes 2 give Actual =
        /// eighth x3 and Normal = eighth x2. A note outside any tuplet is ignored.
        /// </summary>
        public void ApplyTimeModification(TimeModification tm, Note note)
        {
            var tuplet = GetTuplet(note);
            if (tuplet == null) return;
            var beatFragment = note.BeatFragment;
            var dotCount = note.DotCount;
            if (!string.IsNullOrWhiteSpace(tm.NormalType?.Value))
            {
                beatFragment = MusicXmlAnnotations.GetBeatFragment(Import, tm.NormalType.Value);
                dotCount = (byte)tm.NormalDot.Count;
            }
            if (tuplet.Actual == null) tuplet.Actual = new NoteLength(beatFragment, dotCount, (ushort)tm.ActualNotes.Value);
            if (tuplet.Normal == null) tuplet.Normal = new NoteLength(beatFragment, dotCount, (ushort)tm.NormalNotes.Value);
        }

        /// <summary>
        /// Creates one lyric span on the note and maps the text font, placement, syllabic, extend,
        /// elision, section name and time-only attributes onto the span's flags and values.
        /// </summary>
        public void ApplyLyrics(Lyric l, Note note)
        {
            var span = CreateSpan<LyricSpan>(note);
            if (l.Number != null && uint.TryParse(l.Number, out var num)) span.Number = num;
            span.Flags |= GetFontFlags(l.Text);
            span.Flags |= GetPlacementFlag(l.Placement);
            if (l.Laughing != null) span.Flags |= SpanFlag.Laughing;
            if (l.Humming != null) span.Flags |= SpanFlag.Humming;
            // Print-object defaults to true, so only an explicit false hides the lyric.
            if (!l.PrintObject.GetValueOrDefault(true)) span.Flags |= SpanFlag.Hide;

            if (l.Syllabic != null)
            {
                var syllabic = l.Syllabic.Value.ToLowerInvariant();
                    
                if (syllabic == "begin")
                {
                    span.Flags |= SpanFlag.Begin;
                }
                else if (syllabic == "middle")
                {
                    span.Flags |= SpanFlag.Middle;
                }
                else if (syllabic == "end")
                {
                    span.Flags |= SpanFlag.End;
                }
                else if (syllabic != "single")
                {
                    Import.AddUnsupported("Lyric.Syllabic." + syllabic);
                }
            }
                
            if (l.Extend != null)
            {
                var extend = l.Extend.Type?.ToLowerInvariant();
                
                // An extend element with no type counts as a start.
                if (extend == "start" || extend == null)
                {
                    span.Flags |= SpanFlag.Start;
                }
                else if (extend == "stop")
                {
                    span.Flags |= SpanFlag.Stop;
                }
                else if (extend == "continue")
                {
                    span.Flags |= SpanFlag.Resume;
                }
                else
                {
                    Import.AddUnsupported("Lyric.Extend." + extend);
                }
            }

            if (l.Elision != null)
            {
                var str = string.IsNullOrWhiteSpace(l.Elision.Value) ? l.Elision.Smufl : l.Elision.Value;
                if (!string.IsNullOrWhiteSpace(str))
                {
                    // Only the first character is stored as the elision. Longer strings keep that
                    // first character and produce a warning.
                    span.Elision = str.ToCharArray()[0];
                    if (str.Length > 1) Import.AddWarning("Elision", "'" + str + "' is not a character", null);
                }
            }
            
            if (l.Name != null)
            {
                if (Enum.TryParse<SongSection>(l.Name, true, out var sectionE))
                {
                    span.Section = sectionE;
                }
                else
                {
                    ZContexts.Information(Log, "[LYRIC] unknown name type {name}", l.Name);
                }
            }

            // Packs time-only digits into decimal places, least significant first. For example,
            // "1,3" becomes 1*1 + 3*10 = 31. A value that is not a digit from 0 to 9 is reported
            // and skipped without moving the place value on, so "1,x,3" also gives 31.
            if (l.TimeOnly != null)
            {
                var timeOnly = l.TimeOnly.Split(",").ToList();
                uint code = 0;
                uint f = 1;
                foreach (var tt in timeOnly)
                {
                    // one + ten + hundred + ...
                    if (!uint.TryParse(tt, out var q) || q >= 10)
                    {
                        Import.AddUnsupported("Lyric.TimeOnly." + tt);
                    }
                    else
                    {
                        code += (q * f);
                        f *= 10;
                    }
                }

                span.Val2 = code;
            }

            SetSpanText(span, l.Text.Value ?? "");
        }

        /// <summary>
        /// A start reuses a tuplet that already covers the first note, or creates one spanning the
        /// notes. It copies voice, number, bracket and show flags, and fills Actual and Normal when
        /// they are unset. A stop closes the latest open tuplet in the same voice with the same
        /// number. Its length ends at the stop note's beat, and the stop note is recorded in
        /// StopId.
        /// </summary>
        public void ApplyTuplet(Veldetro.Core.Xml.MusicXml.Generated.Tuplet tuplet, params Note[] notes)
        {
            var type = tuplet.Type.ToLowerInvariant();
            if (type == "start")
            {
                var span = GetTuplet(notes.First()) ?? CreateSpan<TupletSpan>(notes);
                span.Voice = notes.First().Voice;
                span.Number = tuplet.Number;
                if (tuplet.Bracket.GetValueOrDefault()) span.Flags |= SpanFlag.Bracket;
                if (tuplet.ShowType != null)
                {
                    string showType = tuplet.ShowType.ToLowerInvariant();
                    if (showType == "actual")
                    {
                        span.Flags |= SpanFlag.ShowTypeActual;
                    }
                    else if (showType == "both")
                    {
                        span.Flags |= SpanFlag.ShowTypeActual | SpanFlag.ShowTypeNormal;
                    }
                    else if (showType != "none")
                    {
                        Import.AddUnsupported("Tuplet.ShowType." + showType);
                    }
                }

                if (tuplet.ShowNumber != null)
                {
                    string showNumber = tuplet.ShowNumber.ToLowerInvariant();
                    if (showNumber == "actual")
                    {
                        span.Flags |= SpanFlag.ShowNumActual;
                    }
                    else if (showNumber == "both")
                    {
                        span.Flags |= SpanFlag.ShowNumActual | SpanFlag.ShowNumNormal;
                    }
                    else if (showNumber != "none")
                    {
                        Import.AddUnsupported("Tuplet.ShowNumber." + showNumber);
                    }
                }

                // A tuplet with no number and no bracket has nothing visible, so it is hidden.
                if (tuplet.ShowNumber?.ToLowerInvariant() == "none")
                {
                    if (!tuplet.Bracket.GetValueOrDefault()) span.Flags |= SpanFlag.Hide;
                }

                if (span.Actual == null)
                    span.Actual = MusicXmlAnnotations.GetTupletNormalActualBeats(Import, tuplet.TupletActual);

                if (span.Normal == null)
                    span.Normal = MusicXmlAnnotations.GetTupletNormalActualBeats(Import, tuplet.TupletNormal);
            }
            else if (type == "stop")
            {
                var voice = notes.First().Voice;
                var span = ExtendSpanNumber<TupletSpan>(notes.First().BeatNumber, tuplet.Number, t => !t.Flags.HasFlag(SpanFlag.Stop) && t.Voice == voice);
                if (span == null)
                {
                    Import.AddWarning("Tuplet", $"{tuplet.Number} does not exist", null);
                    return;
                }

                span.StopId = notes.First().GetScoreUuid();
                span.Flags |= SpanFlag.Stop;
            }
            else
            {
                Import.AddUnsupported("Tuplet." + type);
            }
        }

        /// <summary>
        /// Accepts "above"/"over" and "below"/"under" in any case. Null or blank gives None without
        /// a report, and any other value is reported as unsupported.
        /// </summary>
        private SpanFlag GetPlacementFlag(string p)
        {
            if (p != null)
            {
                p = p.ToLowerInvariant();
                if (p is "above" or "over")
                {
                    return SpanFlag.Above;
                }
                else if (p is "below" or "under")
                {
                    return SpanFlag.Below;
                }
                else if (!string.IsNullOrWhiteSpace(p))
                {
                    Import.AddUnsupported("Placement." + p);
                }
            }

            return SpanFlag.None;
        }
        
        /// <summary>
        /// Maps orientation to direction: "over" gives Down and "under" gives Up. Null or blank
        /// gives None without a report.
        /// </summary>
        private SpanFlag GetOrientationFlag(string orientation)
        {
            var o = orientation?.ToLowerInvariant();
            if (o is "above" or "over") return SpanFlag.Down;
            if (o is "below" or "under") return SpanFlag.Up;
            if (!string.IsNullOrWhiteSpace(o)) Import.AddUnsupported("Tie.Orientation." + o);
            return SpanFlag.None;
        }
        
        /// <summary>
        /// Builds a slur-like span from the notes' first beat and longest duration. The line type
        /// text is parsed straight into a SpanFlag value. Orientation and placement apply only to
        /// tie or slur elements.
        /// </summary>
        private SlipSpan CreateSlip(ISlipXml s, SlipType slipType, params Note[] notes)
        {
            var span = CreateSpan<SlipSpan>(notes);
            span.Voice = notes.First().Voice;
            span.Slip = slipType;
            span.Number = s.Number;
            span.Color = s.Color;
            if (s.LineType != null) span.Flags |= MusicXmlAnnotations.ParseEnum<SpanFlag>(Import, s.LineType);
            if (s is ITieSlurXml ts)
            {
                span.Flags |= GetOrientationFlag(ts.Orientation);
                span.Flags |= GetPlacementFlag(ts.Placement);
            }

            return span;
        }

        /// <summary>
        /// Both notes of a tie are already known, so the length is computed directly, e.g. start at
        /// 960 and stop at 1440 gives 480. No start or stop flags are set.
        /// </summary>
        public void ApplyTie(Note start, Note stop, string placement, string orientation)
        {
            var span = CreateSpan<SlipSpan>(start);
            span.Voice = start.Voice;
            span.Slip = SlipType.Tie;
            span.Flags |= GetOrientationFlag(orientation);
            span.Flags |= GetPlacementFlag(placement);
            span.BeatDuration = stop.BeatNumber - start.BeatNumber;
            span.StopId = stop.GetScoreUuid();
        }

        /// <summary>
        /// The length runs from the span's start to the first stop note. StopId is set only when
        /// exactly one note ends the slip.
        /// </summary>
        private static void StopSlip(SlipSpan ss, Note[] notes)
        {
            ss.Flags |= SpanFlag.Stop;
            ss.BeatDuration = notes.First().BeatNumber - ss.BeatNumber;
            if (notes.Length == 1) ss.StopId = notes.First().GetScoreUuid();
        }

        /// <summary>
        /// The slip type comes from the runtime class name of the element. Ties must go through
        /// ApplyTie. A start creates a span and closes itself at once against a queued stop with
        /// the same type and number at or after its beat. A stop with no open span is queued, while
        /// an unmatched continue is dropped.
        /// </summary>
        public void ApplySlip(ISlipXml s, params Note[] notes)
        {
            var type = s.Type.ToLowerInvariant();
            var slipType = s.GetType().Name.ToLowerInvariant() == "tied" ? SlipType.Tie :
                MusicXmlAnnotations.ParseEnum<SlipType>(Import, s.GetType().Name);
            if (slipType == SlipType.Tie) throw new SystemException("Use ApplyTie");
            if (type == "start")
            {
                var ss = CreateSlip(s, slipType, notes);
                ss.Flags |= SpanFlag.Start;
                var dp = _pendingSlipStops.FirstOrDefault(p => p.Item1 == slipType && p.Item2 == s.Number && p.Item3.First().BeatNumber >= ss.BeatNumber);
                // FirstOrDefault returns a default tuple when nothing matches, and a null note
                // array marks that case.
                if (dp.Item3 != null)
                {
                    _pendingSlipStops.Remove(dp);
                    StopSlip(ss, dp.Item3);
                }
            }
            else if (type == "stop" || type == "continue")
            {
                var beat = notes.First().BeatNumber;
                var slipSpan = ScorePart.Spans.LastOrDefault(sp => sp is SlipSpan t && t.Slip == slipType && t.Number == s.Number && t.BeatNumber <= beat && !t.Flags.HasFlag(SpanFlag.Stop)) as SlipSpan;
                if (slipSpan == null)
                {
                    if (type == "stop") _pendingSlipStops.Add((slipType, s.Number, notes));
                    return;
                }
                if (type == "stop") StopSlip(slipSpan, notes);
                else slipSpan.BeatDuration = beat - slipSpan.BeatNumber;
            }
            else Import.AddUnsupported("Tuplet." + s.GetType().Name + "." + type);
        }
        
        private long GetFontSize(string fs) => WordsSpan.GetFontSize(fs);
        
        /// <summary>
        /// Any overline, underline or line-through count above zero sets the flag. The flags passed
        /// in are kept and added to.
        /// </summary>
        private SpanFlag GetFontFlags(IScoreFontXml xml, SpanFlag flags = SpanFlag.None)
        {
            if (xml.FontWeight?.ToLowerInvariant() == "bold") flags |= SpanFlag.Bold;
            if (xml.FontStyle?.ToLowerInvariant() == "italic") flags |= SpanFlag.Italic;
            if (xml.Overline.GetValueOrDefault() > 0) flags |= SpanFlag.Overline;
            if (xml.Underline.GetValueOrDefault() > 0) flags |= SpanFlag.Underline;
            if (xml.LineThrough.GetValueOrDefault() > 0) flags |= SpanFlag.LineThrough;
            return flags;
        }
        
        /// <summary>
        /// Records the span as the latest direction words so a following dashes start can attach to
        /// it. The font size is stored in Val1.
        /// </summary>
        private WordsSpan CreateWordsSpan(long beat, Direction d, IScoreFontXml xml, string text, SpanFlag flags = SpanFlag.None)
        {
            var span = CreateSpan<WordsSpan>(beat, d, xml);
            _directionWords = (d, span);
            SetSpanText(span, text);
            span.Val1 = GetFontSize(xml.FontSize?.ToLowerInvariant());
            span.Flags |= GetFontFlags(xml, flags);
            return span;
        }

        /// <summary>
        /// Recognizes dynamics written as repeated glyphs in the "MScore Text" font. One to six
        /// copies of the same character are accepted: 58656 becomes 'p' and 58658 becomes 'f',
        /// repeated once per copy. For example, three copies of 58656 parse as "ppp". Any other
        /// text returns false and is handled as ordinary words.
        /// </summary>
        private bool ApplyDynamicWords(Direction direction, Words words, long offset)
        {
            if (!string.Equals(words.FontFamily, "MScore Text", StringComparison.OrdinalIgnoreCase)) return false;

            var str = words.Value.Trim();
            if (str.Length == 0 || str.Length > 6) return false;
            var character = str[0];
            if ((character != 58656 && character != 58658) || str.Any(c => c != character)) return false;

            var dynamics = CreateSpan<DynamicsSpan>(CurrentBeat + offset, direction, words);
            dynamics.Dynamics = DynamicSymbols.ParseString(new string(character == 58656 ? 'p' : 'f', str.Length));
            return true;
        }

        /// <summary>
        /// Children are handled in document order. Words are tried as glyph dynamics, then as a
        /// song section, then as jump text, and only then kept as plain words. The method returns
        /// true only when a metronome was applied, which tells Convert to skip the sound tempo.
        /// </summary>
        private bool ApplyDirectionType(Direction d, DirectionType dt, long offset)
        {
            var printed = false;
            foreach (var t in dt.Children)
            {
                if (t is Segno segno)
                    ApplySegno(segno, offset, null, d);
                else if (t is Coda coda)
                    ApplyCoda(coda, offset, null, d);
                else if (t is Rehearsal r)
                {
                    ApplySongSectionHeading(r.Value, offset);
                }
                else if (t is Words words) 
                {
                    if (!string.IsNullOrWhiteSpace(words.Value) && !ApplyDynamicWords(d, words, offset) && !TryApplySongSectionHeading(words.Value, offset) && !ApplySegnoCodaText(words.Value, offset, d))
                        CreateWordsSpan(CurrentBeat + offset, d, words, words.Value);
                }
                else if (t is Symbol s) CreateWordsSpan(CurrentBeat + offset, d, s, s.Value, SpanFlag.Symbol);
                else Import.AddUnsupported("Direction." + t.GetType().Name);
            }

            if (dt.Metronome != null)
            {
                // The current tempo is read at CurrentBeat without the offset, and it serves as
                // the base for relative metronome marks.
                var tempo = Veldetro.Core.Time.BeatToTime.GetTempoAtBeatNumber(ScorePart, CurrentBeat);
                var (bpm, qpb) = MetronomeMath.GetTempo(dt.Metronome, tempo.Bpm, tempo.Qpb);
                ChangeBpm(bpm, qpb, offset, dt.Metronome.PrintObject.GetValueOrDefault(true));
                printed = true;
            }
            
            if (dt.Pedal != null) ApplyPedal(dt.Pedal, offset, d);
            foreach (var dynamics in dt.Dynamics)
            {
                ApplyDynamics(dynamics, offset, d);
            }
            
            if (dt.OctaveShift != null) ApplyOctaveShift(dt.OctaveShift, offset, d);   
            if (dt.Wedge != null) ApplyWedge(dt.Wedge, offset, d);   
            if (dt.Dashes != null) ApplyDashes(dt.Dashes, offset, d);   
            if (dt.Bracket != null) Import.AddUnsupported("Direction.Bracket");
            if (dt.HarpPedals != null) Import.AddUnsupported("Direction.HarpPedals");
            if (dt.Damp != null) Import.AddUnsupported("Direction.Damp");
            if (dt.DampAll != null) Import.AddUnsupported("Direction.DampAll");
            if (dt.Eyeglasses != null) Import.AddUnsupported("Direction.Eyeglasses");
            if (dt.StringMute != null) Import.AddUnsupported("Direction.StringMute");
            if (dt.Scordatura != null) Import.AddUnsupported("Direction.Scordatura");
            if (dt.Image != null) Import.AddUnsupported("Direction.Image");
            if (dt.PrincipalVoice != null) Import.AddUnsupported("Direction.PrincipalVoice");
            if (dt.Percussion.Any()) Import.AddUnsupported("Direction.Percussion");
            if (dt.AccordionRegistration != null) Import.AddUnsupported("Direction.AccordionRegistration");
            if (dt.StaffDivide != null) Import.AddUnsupported("Direction.StaffDivide");
            if (dt.OtherDirection != null) Import.AddUnsupported("Direction.OtherDirection");
            return printed;
        }

        /// <summary>
        /// Without an identifier, codas are numbered "1", "2" and so on in order of arrival. A
        /// repeated identifier is warned about and adds nothing. Barline codas pass no direction,
        /// so their jump is attached to no staff.
        /// </summary>
        private void ApplyCoda(Coda coda, long offset = 0, string codaId = null, Direction d = null)
        {
            codaId ??= (_codaIds.Count + 1).ToString();
            if (_codaIds.Contains(codaId))
            {
                Import.AddWarning("Coda", "More than one with the same ID", null);
                return;
            }
            _codaIds.Add(codaId);
            AddJump(JumpType.Coda, CurrentBeat + offset, null, d).StartId = codaId;
        }

        private void ApplySegno(Segno segno, long offset = 0, string segnoId = null, Direction d = null)
        {
            segnoId ??= (_segnoIds.Count + 1).ToString();
            if (_segnoIds.Contains(segnoId))
            {
                Import.AddWarning("Segno", "More than one with the same ID", null);
                return;
            }
            _segnoIds.Add(segnoId);
            AddJump(JumpType.Segno, CurrentBeat + offset, null, d).StartId = segnoId;
        }

        /// <summary>
        /// Accepts text like "Chorus" or "Chorus:50", where the number is a percentage stored in
        /// bips. Numeric text is rejected first because Enum.TryParse would accept a number as a
        /// valid enum value. The section name is matched case-sensitively.
        /// </summary>
        private bool TryApplySongSectionHeading(string text, long offset)
        {
            var segs = text.Split(":");
            if (IZ.Core.Utils.StringUtils.IsNumeric(segs.First()) ||
                !Enum.TryParse<SongSection>(segs.First(), out var section)) return false;
            var beat = CurrentBeat + offset;
            var p = segs.Length > 1 && int.TryParse(segs[1], out var pct) ? IZ.Core.Data.Bips.FromPercent(pct) : (short?)null;
            Import.AddSection(beat, section, p);
            ApplySongSectionHeading(SongSections.ToHeading(section), offset);
            return true;
        }
        
        /// <summary>
        /// The heading is recorded twice: in the import summary and as a heading on the score at
        /// the same beat.
        /// </summary>
        private void ApplySongSectionHeading(string text, long offset)
        {
            var beat = CurrentBeat + offset;
            Import.AddHeading(beat, text);
            WordsSpan.AddHeadingToScore(ScorePart, beat, text);
        }
        
        /// <summary>
        /// Matches jump instructions after lowercasing and removing dots and spaces, so "D.S. al
        /// Coda" becomes "dsalcoda". The order matters: "dsalfine" also ends with "alfine" and is
        /// excluded from the AlFine test, and "tocoda" is tested before the plain "coda" match.
        /// </summary>
        private bool ApplySegnoCodaText(string text, long offset, Direction d)
        {
            var toc = text.ToLowerInvariant().Replace(".", "").Replace(" ","");
            if (toc.Contains("dcalcoda")) AddJump(JumpType.DcAlCoda, CurrentBeat + offset, text, d);
            else if (toc.Contains("dcalfine")) AddJump(JumpType.DcAlFine, CurrentBeat + offset, text, d);
            else if (toc.EndsWith("alfine") && !toc.Contains("dsalfine")) AddJump(JumpType.AlFine, CurrentBeat + offset, text, d);
            else if (toc == "fine" || text == "{fine}fine") AddJump(JumpType.Fine, CurrentBeat + offset, text, d);
            else if (toc.Contains("tocoda")) AddJump(JumpType.ToCoda, CurrentBeat + offset, text, d);
            else if (toc.Contains("dsalcoda")) AddJump(JumpType.DsAlCoda, CurrentBeat + offset, text, d);
            else if (toc.Contains("dsalfine")) AddJump(JumpType.DsAlFine, CurrentBeat + offset, text, d);
            else if (toc == "coda" || toc == "{coda}coda") AddJump(JumpType.Coda, CurrentBeat + offset, text, d);
            else if (toc == "segno" || toc == "{segno}segno") AddJump(JumpType.Segno, CurrentBeat + offset, text, d);
            else return false;
            return true;
        }

        /// <summary>
        /// A jump with no direction is attached to no staff. The text is stored only when it is not
        /// blank.
        /// </summary>
        private JumpSpan AddJump(JumpType jump, long beat, string text = null, Direction d = null)
        {
            var span = d == null ? CreateSpan<JumpSpan>(beat) : CreateSpan<JumpSpan>(beat, d);
            span.JumpType = jump;
            if (!string.IsNullOrWhiteSpace(text))
            {
                SetSpanText(span, text);
            }
            return span;
        }

        private TS CreateSpan<TS>(long beat, Direction d, IScoreSpanXml xml = null) where TS : ScorePartSpan, new()
        {
            // A direction without a staff is placed on staff 1, which is index 0, and the
            // direction's placement is added as a flag.
            var staffNum = d.Staff?.Value ?? 1U;
            var span = CreateSpan<TS>(beat, staffNum, xml);
            span.Flags |= GetPlacementFlag(d.Placement);
            return span;
        }

        private TS CreateSpan<TS>(long beat, uint? staffNum = null, IScoreSpanXml xml = null) where TS : ScorePartSpan, new()
        {
            var staffIds = new List<ushort>();
            // One-based staff number to zero-based id. Null leaves the span with no staff.
            if (staffNum != null) staffIds.Add((ushort)(staffNum.Value - 1));
            return CreateSpan<TS>(beat, staffIds, xml);
        }

        private TS CreateSpan<TS>(long beat, List<ushort> staffIds, IScoreSpanXml xml = null) where TS : ScorePartSpan, new()
        {
            var span = ScorePart.AddSpanType<TS>(beat, staffIds.Select(s => (long)s).ToArray());
            if (xml != null)
                span.Color = xml.Color;
            return span;
        }

        /// <summary>
        /// The span starts at the first note's beat and staff, and it lasts as long as the longest
        /// of the notes. The first note is identified by its score id.
        /// </summary>
        private TS CreateSpan<TS>(params Note[] notes) where TS : ScorePartSpan, ISpanNotes, new()
        {
            var note = notes.First();
            var span = ScorePart.AddSpanType<TS>(note.BeatNumber, note.MarkMeasureStaffId);
            span.BeatDuration = notes.Max(x => x.BeatDuration);
            span.StartId = note.GetScoreUuid();
            return span;
        }

        /// <summary>
        /// Applies a bracket to the staves between top and bottom, both one-based in the element. A
        /// missing bound defaults to the first or last staff. For example, top 1 and bottom 2 cover
        /// staff ids 0 and 1.
        /// </summary>
        private void ApplyPartSymbol(PartSymbol ps)
        {
            if (!Enum.TryParse<StaffBracket>(ps.Value, true, out var bracket))
            {
                Import.AddWarning("PartSymbol", "Unknown bracket symbol '" + ps.Value + "'", null);
                return;
            }
            var topStaffId = ps.TopStaff.HasValue ? ps.TopStaff.Value - 1 : _staves.Min(s => s.Staff.Id);
            var bottomStaffId = ps.BottomStaff.HasValue ? ps.BottomStaff.Value - 1 : _staves.Max(s => s.Staff.Id);
            foreach (var s in _staves)
            {
                if (s.Staff.Id >= topStaffId && s.Staff.Id <= bottomStaffId)
                    s.Staff.Bracket = bracket;
            }
        }

        /// <summary>
        /// Fifths take priority. The mode text is title-cased first, so "minor" becomes "Minor",
        /// and an unknown mode throws. Without fifths, a step with an optional alter gives the key
        /// note, and the key accidental selects the mode. With neither, the result is null and
        /// AddKeySignature warns.
        /// </summary>
        public static KeySignature GetKeySignature(Key key)
        {
            KeySignature keySignature = null;
            var fifths = key.Fifths;
            var step = Xmls.GetCollapsedNode<KeyStep>(key.Children);
            var alter = Xmls.GetCollapsedNode<KeyAlter>(key.Children);
            var accidental = Xmls.GetCollapsedNode<KeyAccidental>(key.Children);
            var mode = SongKeyMode.Major;
            if (!string.IsNullOrWhiteSpace(key.Mode?.Value))
            {
                var str = IZ.Core.Utils.StringUtils.ToTitleCase(key.Mode.Value);
                if (!Enum.TryParse<SongKeyMode>(str, out mode)) throw new ArgumentException("Unknown key mode " + str);
            }
            
            if (fifths != null)
            {
                keySignature = new KeySignature(CircleOfFifths.GetNoteProperNameByFifths(fifths.Value, mode), mode);
            }
            else if (step != null)
            {
                var keyNote = GetNoteValueAlter(step.Value, alter?.Value);
                var keyAccidental = accidental == null ? AccidentalSymbol.None : AccidentalSymbols.ParseString(accidental.Value);
                keySignature = new KeySignature(keyNote, AccidentalSymbols.ToSongKeyMode(keyAccidental));
            }
            return keySignature;
        }

        internal void AddKeySignature(Key key)
        {
            var ks = GetKeySignature(key);
            if (ks == null)
            {
                Import.AddWarning("Key", $"Failed to get key from {key}", null);
                return;
            }
            ScorePart.SetKeySignature(CurrentBeat, ks);
        }

        /// <summary>
        /// A missing beats or beat-type value falls back to the current signature, or to the new
        /// TimeSignature's default when there is no current one. The values go through
        /// ushort.Parse, so text that is not a plain number, such as "3+2", throws. An
        /// interchangeable element adds its own beats and beat type.
        /// </summary>
        public static TimeSignature CreateTimeSignature(Generated.Time time = null, TimeSignature cur = null)
        {
            var ts = new TimeSignature();
            var beats = time != null ? Xmls.GetCollapsedNode<Beats>(time.Children) : null;
            ts.Numerator = beats != null ? ushort.Parse(beats.Value) : (cur?.Numerator ?? ts.Numerator);
            var beatType = time != null ? Xmls.GetCollapsedNode<BeatType>(time.Children) : null;
            ts.Denominator = beatType != null ? ushort.Parse(beatType.Value) : (cur?.Denominator ?? ts.Denominator);
            if (time?.Interchangeable != null)
            {
                beats = Xmls.GetCollapsedNode<Beats>(time.Interchangeable.Children);
                beatType = Xmls.GetCollapsedNode<BeatType>(time.Interchangeable.Children);
                ts.MakeInterchangeable(beats != null ? ushort.Parse(beats.Value) : null, beatType != null ? ushort.Parse(beatType.Value) : null);
            }
            return ts;
        }
        
        internal void AddTimeSignature(Generated.Time time = null)
        {
            // The signature already in force at CurrentBeat supplies any values the element leaves
            // out.
            var ts = CreateTimeSignature(time, ScorePart.GetTempo(CurrentBeat).TimeSignature);
            ScorePart.SetTimeSignature(CurrentBeat, ts);
        }

        /// <summary>
        /// Returns the largest staff number found in staves counts, staff-details numbers or note
        /// staff numbers anywhere in the part, and at least 1.
        /// </summary>
        private uint GetStaffCount()
        {
            uint val = 1;
            foreach (var measure in _scorePartwise.Measure)
            {
                foreach (var child in measure.Children)
                {
                    if (child is Attributes at)
                    {
                        if (at.Staves != null) val = Math.Max(val, at.Staves.Value);
                        if (at.StaffDetails.Any()) val = Math.Max(val, at.StaffDetails.Max(s => s.Number.GetValueOrDefault(1)));
                    }
                    else if (child is Generated.Note n)
                    {
                        if (n.Staff != null) val = Math.Max(val, n.Staff.Value);
                    }
                }
            }

            return val;

        }

        private TransposeSpan AddTransposeSpan(Transpose t)
        {
            var chrom = t.Chromatic.Value;
            // A transposition of zero semitones with no octave change and no doubling creates no
            // span.
            if (chrom == 0 && t.OctaveChange == null && t.Double == null) return null;
            // The transpose element's number is used as the one-based staff, and a null number
            // attaches the span to no staff.
            var span = CreateSpan<TransposeSpan>(CurrentBeat, t.Number);
            span.TranspositionChange = new Transposition(chrom, t.Diatonic?.Value ?? 0, t.OctaveChange?.Value ?? 0, t.Double != null);
            return span;
        }

        /// <summary>
        /// A clef with no number applies to every staff. Otherwise only the staff whose id plus one
        /// equals the number is changed. An unknown sign only warns, but a number that matches no
        /// staff aborts the import.
        /// </summary>
        private void AddClef(Veldetro.Core.Xml.MusicXml.Generated.Clef c)
        {
            var clefSign = ClefSigns.FromString(c.Sign.Value);
            if (clefSign == null)
            {
                Import.AddWarning("Clef", "Unknown clef " + c.Sign.Value, null);
                return;
            }
            var clef = new MusicClef(clefSign.Value, (byte?)c.Line?.Value, (sbyte)(c.ClefOctaveChange?.Value ?? 0));
            var found = false;
            foreach (var ml in _staves)
            {
                if (c.Number != null && c.Number != ml.Staff.Id + 1) continue;
                ml.SetClefAtBeat(CurrentBeat, clef);
                found = true;
            }

            if (!found) throw new SystemException($"No matching clef staff for #{c.Number}");
        }

        /// <summary>
        /// Measure-style spans are attached to no staff and remember the current measure index as
        /// StartId.
        /// </summary>
        private MeasureSpan AddMeasureSpan(MeasureStyleType style)
        {
            var span = CreateSpan<MeasureSpan>(CurrentBeat);
            span.StyleType = style;
            span.StartId = CurrentMeasureIdx.ToString();
            return span;
        }

        private void SetMeasureStyle(MeasureStyle style)
        {
            // Val1 holds the rest count and Val2 is 1 when symbols are used, otherwise 0.
            if (style.MultipleRest != null)
            {
                var span = AddMeasureSpan(MeasureStyleType.MultipleRest);
                span.Val1 = (long)style.MultipleRest.Value;
                span.Val2 = (style.MultipleRest.UseSymbols.GetValueOrDefault() ? 1 : 0);
            }

            if (style.MeasureRepeat != null)
            {
                if (style.MeasureRepeat.Type.ToLowerInvariant() == "start")
                {
                    var span = AddMeasureSpan(MeasureStyleType.MeasureRepeat);
                    if (style.MeasureRepeat.Slashes != null) span.Val1 = (long)style.MeasureRepeat.Slashes.Value;
                }
                else
                {
                    // A stop closes the latest measure-repeat span that began at an earlier beat,
                    // and records the stop measure's index.
                    var other = GetSpanNumber<MeasureSpan>(null, s => s.StyleType == MeasureStyleType.MeasureRepeat && s.BeatNumber < CurrentBeat);
                    if (other != null)
                    {
                        other.BeatDuration = CurrentBeat - other.BeatNumber;
                        other.StopId = CurrentMeasureIdx.ToString();
                    }
                }
            }
            if (style.BeatRepeat != null)
            {
                if (style.BeatRepeat.Type.ToLowerInvariant() == "start")
                {
                    var span = AddMeasureSpan(MeasureStyleType.BeatRepeat);
                    if (style.BeatRepeat.SlashType != null)
                    {
                        var beatLength = new NoteLength(BeatFragments.FromString(style.BeatRepeat.SlashType.Value), (byte)style.BeatRepeat.SlashDot.Count);
                        span.Val1 = (long)beatLength.Value;
                    }

                    if (style.BeatRepeat.ExceptVoice.Any())
                    {
                        span.StartId = string.Join(",", style.BeatRepeat.ExceptVoice.Select(v => v.Value));
                    }

                    // Packs slashes and dots into one number, slashes times ten plus one for dots.
                    // For example, 2 slashes with dots gives 21.
                    if (style.BeatRepeat.Slashes != null || style.BeatRepeat.UseDots != null)
                        span.Val2 = (long)(style.BeatRepeat.Slashes.GetValueOrDefault() * 10U) + (style.BeatRepeat.UseDots.GetValueOrDefault() ? 1 : 0);
                }
                else
                {
                    var other = GetSpanNumber<MeasureSpan>(null, s => s.StyleType == MeasureStyleType.BeatRepeat && s.BeatNumber < CurrentBeat);
                    if (other != null)
                    {
                        other.BeatDuration = CurrentBeat - other.BeatNumber;
                    }
                }
            }
            if (style.Slash != null)
            {
                var span = AddMeasureSpan(MeasureStyleType.Slash);
                var noteLength = new NoteLength(BeatFragments.FromString(style.Slash.SlashType.Value),
                    (byte)style.Slash.SlashDot.Count);
                span.Val1 = (long)noteLength.Value;
                if (style.Slash.ExceptVoice.Any())
                {
                    span.StartId = string.Join(",",
                        style.Slash.ExceptVoice.Select(v => v.Value));
                }
            }
        }

        /// <summary>
        /// Divisions are applied first so that the key, time, clef and transposition set at this
        /// beat follow the new division count. Import chunks are recorded only for the attribute
        /// kinds that are present.
        /// </summary>
        private void SetAttributes(Veldetro.Core.Xml.MusicXml.Generated.Attributes attrs)
        {
            if (attrs.Divisions is {Value: > 0}) ScorePart.SetDivisions(CurrentBeat, (long)attrs.Divisions.Value);
            foreach (var key in attrs.Key)
            {
                AddKeySignature(key);
            }
            
            foreach (var t in attrs.Time)
            {
                AddTimeSignature(t);
            }
            
            foreach (var c in attrs.Clef)
            {
                AddClef(c);
            }

            foreach (var t in attrs.Transpose)
            {
                AddTransposeSpan(t);
            }
            
            if (attrs.Key.Any()) Import.AddChunk(CurrentBeat, "Key");
            if (attrs.Clef.Any()) Import.AddChunk(CurrentBeat, "Clef");
            if (attrs.Time.Any()) Import.AddChunk(CurrentBeat, "Time");
            if (attrs.PartSymbol != null) ApplyPartSymbol(attrs.PartSymbol);
            foreach (var m in attrs.MeasureStyle)
            {
                SetMeasureStyle(m);
            }
            if (attrs.Footnote != null) Import.AddUnsupported("Attributes.Footnote");
            if (attrs.Level != null) Import.AddUnsupported("Attributes.Level");
            if (attrs.Instruments != null) Import.AddUnsupported("Attributes.Instruments");
            if (attrs.ForPart.Any()) Import.AddUnsupported("Attributes.ForPart");
            if (attrs.Directive.Any()) Import.AddUnsupported("Attributes.Directive");
        }
    }
}
