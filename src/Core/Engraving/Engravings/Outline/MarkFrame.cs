using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Engraving.Engravings.Outline {
    /// <summary>
    /// One <see cref="Mark"/> (beat of notes or rest) inside a <see cref="MeasureFrame"/>: positions its
    /// notes, ledger lines, annotations and accidentals, and sizes its slice of the measure.
    /// </summary>
    internal class MarkFrame {

        public string Uuid { get; }
        private readonly ScoreOutline _outline;
        
        public MeasureFrame MeasureFrame { get; }

        public MusicClef Clef { get; }
        
        public Mark Mark { get; set; }
        
        
        public List<MarkFrame> PriorVoices { get; } = new List<MarkFrame>();
        public List<MarkFrame> FollowingVoices { get; } = new List<MarkFrame>();

        public List<NoteFrame> NoteFrames { get; } = new List<NoteFrame>();
        public List<MarkAnnotationFrame> AnnotationFrames { get; } = new List<MarkAnnotationFrame>();
        
        // Distance between a note and its annotations (see EngravingOptions.AnnotationPad).
        public float AnnotationPad => Options.AnnotationPad;
        
        // Whether adjacent notes overlap, and to which side a note is offset
        public bool NotesOverlap { get; private set; }
        public bool NotesOffsetLeft { get; private set; }
        public bool NotesOffsetRight { get; private set; }
        public bool IsFirstInMeasure { get; }
        
        public int DotCount { get; private set; }
        public bool HasAccidental { get; private set; }
        
        public bool OverlappingAccidental { get; private set; }
        
        // Horizontal adjustment for beams, clefs, etc.
        public bool HasBeamToRight { get; private set; }
        public bool StartsWithRest { get; private set; }
        public int NoteCount { get; private set; }
        
        // Padding to be added by the previous mark
        public float LeftBearing { get; private set; } // Notes, lyrics, harmony, etc
        
        public float LeftNote { get; private set; }
        public float LeftAnnotations { get; private set; }
        public float LeftGrace { get; private set; }
        public float LeftClef { get; private set; }
        
        // Padding to this mark
        public float RightBearing { get; private set; } // Notes, dots, etc
        public float Width { get; private set; }
        public float TotalWidth => LeftBearing + Width + RightBearing;

        /// <summary>
        /// How far to the right of the (up-stem) note column the stem's flag can reach — the cue that
        /// the next voice must start clear of that flag (0 when the stem carries no flag or is beamed).
        /// </summary>
        internal float FlagReach {
            get {
                if (HasStem && !(Mark.BeamChain is { Marks: { Count: > 1 } })
                    && NoteFrames.Any(n => n.NumFlags > 0)) {
                    // An up stem's flag hangs right of the note column, so its reach starts at the
                    // mark width; a down stem's flag starts at the column itself. Example: Width
                    // 10 and flag width 8 give 18 up, 8 down.
                    return (IsStemDown ? 0 : Width) + GlyphNames.GetZSize(GlyphName.FlagUp, Options.Scale).Width;
                }
                return 0;
            }
        }
        
        // Horizontal shift of this voice's notes: 0 when the mark holds only rests, otherwise the note width.
        private float VoiceOffset => Mark.Notes.All(n => n.Flags.HasFlag(NoteFlag.Rest)) ? 0 : Width;
        
        private bool IsOverlappingVoice(MarkFrame other) {
            var aSteps = NoteFrames.Where(n => !n.IsRest && !NoteFlags.IsGraceNote(n.Note.Flags))
                .Select(n => n.Steps).ToList();
            var bSteps = other.NoteFrames.Where(n => !n.IsRest && !NoteFlags.IsGraceNote(n.Note.Flags))
                .Select(n => n.Steps).ToList();
            foreach (int a in aSteps)
            foreach (int b in bSteps)
                if (Math.Abs(a - b) <= 1) {
                    // Within a second: only an exact step that looks the *same* counts as shareable-identical.
                    if (a == b && NoteFrames.First(n => n.Steps == a).GlyphName
                        == other.NoteFrames.First(n => n.Steps == b).GlyphName && DotCount == other.DotCount) {
                        continue;
                    }
                    return true;
                }
            return false;
        }
        
        private IEnumerable<MarkFrame> VoiceNeighbours => PriorVoices.Concat(FollowingVoices).Where(v => v != this);

        private bool IsLeftOf(MarkFrame other) {
            if (DotCount != other.DotCount
                && NoteFrames.Any(n => !n.IsRest && other.NoteFrames.Any(o => !o.IsRest && o.Steps == n.Steps))) {
                // When the voices share a step but differ in dots, the voice with fewer dots goes
                // left, so the other voice's dots stay clear.
                return DotCount < other.DotCount;
            }
            // Otherwise voice order decides. This mark is left unless it follows the other voice.
            return !other.FollowingVoices.Contains(this) && !PriorVoices.Contains(other);
        }
        
        /// <summary>
        /// A shift is at least one note width and at least the widest head plus a stem's thickness,
        /// so the shifted heads clear the neighbour's stem.
        /// </summary>
        private float HeadStep => Math.Max(Width, NoteFrames.Where(n => !n.IsRest)
            .Select(n => GlyphNames.GetZSize(n.GlyphName, Options.Scale).Width).DefaultIfEmpty(0).Max()
            + Options.StemLineThickness);

        /// <summary>X shift making this voice's notes clear the overlapping neighbours to its left (>= 0).</summary>
        public float VoiceLeftOffset => VoiceNeighbours.Where(v => IsOverlappingVoice(v) && v.IsLeftOf(this)).Sum(v => HeadStep);

        /// <summary>X shift making this voice clear its neighbours on the other side (>= 0).</summary>
        public float VoiceRightOffset => VoiceNeighbours.Where(v => IsOverlappingVoice(v) && IsLeftOf(v)).Sum(v => HeadStep);
        
        // Horiztonal position of the mark within the whole score
        public float XPosition { get; set; }
        
        // Annotations go below notes
        public bool AnnotateBelow { get; }

        // Beam and flag indices
        public BeamFrame Beams { get; set; }
        
        public MarkFrame LastBeamMark { get; set; }
        
        public MarkFrame NextBeamMark { get; set; }
        
        // Vertical extents of notes and annotations
        public float NoteTop { get; private set; } // Usually at the stem end. unless inverted, len 0
        public float NoteBottom { get; private set; }
        public float NoteTopEdge { get; private set; }
        public float NoteBottomEdge { get; private set; }
        public float AnnotationTopEdge { get; private set; }
        public float AnnotationBottomEdge { get; private set; }
        public float TopEdge { get; private set; }
        public float BottomEdge { get; private set; }

        /// <summary>
        /// This stem's nominal end, from <see cref="ScoreOutline"/>, before voices were shared onto one stem.
        /// </summary>
        public float StemTargetY { get; }
        /// <summary>
        /// Where this stem is <i>drawn</i> to end — <see cref="StemTargetY"/> first; <see cref="ShareStem"/> then
        /// extends it out to the farthest co-stemmed neighbour's.
        /// </summary>
        public float StemActualY { get; set; }

        // Used for debugging - the earliest chunk that this belongs to
        public ScoreChunk StartChunk { get; set; }

        // Set of note pitches with ledger lines by number
        public HashSet<int> LedgerLines { get; } = new HashSet<int>();

        internal EngravingOptions Options => _outline.Options;
        public bool HasStem { get; }
        
        public bool IsStemDown { get; internal set; }

        /// <summary>
        /// Lays down this mark: notes at their steps/offsets, ledger lines,
        /// articulation/ornament/fingering/chord annotations with their bearings, and measures widths
        /// (left note/grace/clef extents, total width).
        /// </summary>
        public MarkFrame(ScoreOutline outline, MeasureFrame measure,
            Mark mark, ScoreTempo tempo, MusicClef clef) {
            Uuid = mark.GetScoreUuid();
            _outline = outline;
            IsFirstInMeasure = mark.BeatNumber == measure.Measure.BeatNumber;
            MeasureFrame = measure;
            Mark = mark;
            Clef = clef;
            HasStem = Mark.HasStem;
            IsStemDown = Mark.IsStemDown;
            // Debug-only chunk label.
            if (Options.Debug) {
                StartChunk = mark.MeasureStaffScorePart.Segments.SelectMany(s => s.Chunks)
                    .FirstOrDefault(c => c.BeatNumber == mark.BeatNumber);
            }
            var allNotes = mark.Notes.ToList();
            var graceNotes = allNotes.Where(n => NoteFlags.IsGraceNote(n.Flags)).ToList();
            // Order grace notes from low pitch to high
            graceNotes.Reverse();
            // Grace chords are numbered from 1, and 0 marks a main note. A note flagged Chord
            // stays in the current chord, so only a note without that flag moves the count on.
            int chord = 1;
            foreach (var note in graceNotes) {
                allNotes.Remove(note);
                NoteFrames.Add(new NoteFrame(outline, this, note, chord));
                if (!note.Flags.HasFlag(NoteFlag.Chord)) {
                    chord++;
                }
            }
            // Hidden tuplet rests draw nothing.
            foreach (var note in allNotes) {
                if (!NoteFlags.IsHiddenRest(note)) {
                    NoteFrames.Add(new NoteFrame(outline, this, note, 0));
                }
            }
            // The sort covers grace and main notes together. Later code relies on First being the
            // lowest step and Last the highest.
            NoteFrames.Sort((a, b) => a.Steps.CompareTo(b.Steps));
            
            // Resolve the accidentals of this mark's notes against the measure.
            measure.ResolveAccidentals(NoteFrames);
            
            // Any staff other than staff 0 takes its annotations below.
            AnnotateBelow = mark.MeasureStaffId != 0;
            // An annotation floats opposite the stem, so stemless marks annotate on the staff's side.
            bool hasStem = HasStem;
            bool onRootLine = AnnotateBelow;
            bool onAlternate = hasStem ? !IsStemDown : onRootLine;
            // Annotations and lyric are repositioned by top/bottom edge, finally

            // Articulations (and accents)
            if (Mark.HasArticulation(ArticulationSymbol.Staccato)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.NoteDot, onAlternate));
            }
            if (Mark.HasArticulation(ArticulationSymbol.Staccatissimo)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Staccatissimo, onAlternate));
            }
            if (Mark.HasArticulation(ArticulationSymbol.Spiccato)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Staccatissimo, onAlternate));
            }
            if (Mark.HasArticulation(ArticulationSymbol.Tenuto)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Tenuto, onAlternate));
            }
            if (Mark.HasArticulation(ArticulationSymbol.DetachedLegato)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.NoteDot, onAlternate));
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Tenuto, onAlternate));
            }
            if (Mark.HasArticulation(ArticulationSymbol.Accent)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Accent, onAlternate));
            }
            if (Mark.HasArticulation(ArticulationSymbol.Stress)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Accent, onAlternate));
            }
            if (Mark.HasArticulation(ArticulationSymbol.UnStress)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Accent, onAlternate, true));
            }
            if (Mark.HasArticulation(ArticulationSymbol.SoftAccent)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Accent, onAlternate));
            }
            if (Mark.HasArticulation(ArticulationSymbol.StrongAccentUp)) {
                // Strong accents and fermatas get a fixed side rather than following the stem.
                // LayoutVoiceAnnotations keeps the side of StrongAccentUp.
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.StrongAccentUp, false));
            }
            if (Mark.HasArticulation(ArticulationSymbol.StrongAccentDown)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.StrongAccentUp, true, false, true));
            }

            // Ornaments
            if (Mark.HasOrnament(OrnamentType.TrillMark)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Trill, onRootLine));
            }
            if (Mark.HasOrnament(OrnamentType.Shake)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Tr, onRootLine));
            }
            if (Mark.HasOrnament(OrnamentType.WavyLine)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Tr, onRootLine));
            }
            if (Mark.HasOrnament(OrnamentType.Turn)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Grupetto, onRootLine));
            }
            if (Mark.HasOrnament(OrnamentType.DelayedTurn)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Grupetto, onRootLine).WithRightJustify());
            }
            if (Mark.HasOrnament(OrnamentType.InvertedTurn)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Grupetto, onRootLine, true));
            }
            if (Mark.HasOrnament(OrnamentType.DelayedInvertedTurn)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Grupetto, onRootLine, true).WithRightJustify());
            }
            if (Mark.HasOrnament(OrnamentType.Mordent)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.MordentUpper, onRootLine));
            }
            if (Mark.HasOrnament(OrnamentType.InvertedMordent)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.MordentLower, onRootLine));
            }
            if (Mark.HasOrnament(OrnamentType.Tremolo)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Tremolo, onRootLine).WithStaffAlign());
            }

            // Fermatas
            if (Mark.Flags.HasFlag(MarkFlag.Fermata)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Fermata, false));
            }
            if (Mark.Flags.HasFlag(MarkFlag.FermataInverted)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Fermata, true, false, true));
            }
            
            // Breath & caesura
            if (Mark.HasArticulation(ArticulationSymbol.BreathMark)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Breath, onRootLine));
            }
            if (Mark.HasArticulation(ArticulationSymbol.Caesura)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Caesura, onRootLine));
            }

            // Annotate fingering
            var fingers = Mark.Notes.Where(n => (int)n.Fingering > 0 && !NoteFlags.IsGraceNote(n.Flags)).ToList();
            fingers.Reverse();
            var fingerNumbers = fingers.Select(n => n.Fingering).ToList();
            float directionPad = Options.GlyphNoteSize.Width;
            foreach (var fingerNumber in fingerNumbers) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, 
                    FingerNumbers.ToFingerInt(fingerNumber)?.ToString() ?? "?",
                    100 * Options.Scale, onRootLine, EngravingFontFace.Bold | EngravingFontFace.Italic)
                    .WithPadding(8 * Options.Scale).Center(directionPad));
            }
            if (fingerNumbers.Any() ) {
                // Only the outermost fingering gets the full annotation pad. The inner ones keep
                // the tight 8-unit spacing.
                AnnotationFrames.Last().WithPadding(Options.AnnotationPad);
            }

            // Grace note annotation fingering
            foreach (var grace in NoteFrames.Where(n => NoteFlags.IsGraceNote(n.Note.Flags) && (int)n.Note.Fingering > 0)) {
                AnnotationFrames.Add(new MarkAnnotationFrame(this,  FingerNumbers.ToFingerInt(grace.Note.Fingering)?.ToString() ?? "?", 
                    80 * Options.Scale, false, EngravingFontFace.Bold | EngravingFontFace.Italic).ForGrace(grace));
            }
            
            // Chords 
            if (Mark.IsPrimaryMelody) {
                var harmonies = mark.MeasureStaffScorePart.GetSpansOnBeat<HarmonySpan>(mark.BeatNumber).Where(h =>
                    !h.Flags.HasFlag(SpanFlag.Hide) && !Options.HideHarmonyAnnotations).ToList();
                if (harmonies.Any()) {
                    var chordAnnotation = new MarkAnnotationFrame(this, Harmonies.GetHarmonyChordName(harmonies.First(), "/"),
                        120 * Options.Scale, onRootLine, EngravingFontFace.Music).Center(directionPad);
                    AnnotationFrames.Add(chordAnnotation);
                    // Half the chord name's overhang beyond the note head, plus the pad. Example:
                    // a name 40 wide over a head 12 wide gives 14 plus the pad. Both bearings
                    // below take this as a floor, so it must be set before them.
                    _harmonyBearing = Math.Max(0, (chordAnnotation.Rect.Width - directionPad) / 2) + Options.AnnotationPad;
                }
                
                // "<<" debug annotation
                if (StartChunk != null && Options.Debug) {
                    AnnotationFrames.Add(new MarkAnnotationFrame(this,  "<<",
                        100 * Options.Scale, onRootLine, EngravingFontFace.Bold | EngravingFontFace.Italic).Center(directionPad));
                }
            }
            
            // Ledger lines and note positions - relative to the top and bottom notes
            {
                // The stem end must be known before ComputeAnnotationPositions, which reads
                // StemActualY for NoteTop and NoteBottom.
                StemActualY = StemTargetY = outline.GetStemEndY(Mark, null, Clef);
                
                ComputeAnnotationPositions();
                
                var down = IsStemDown;
                
                var notes = NoteFrames.Where(n => !NoteFlags.IsGraceNote(n.Note.Flags)).ToList();
                if (notes.Count > 1) {
                    if (down) {
                        // The notes are walked from the stem end's opposite side: top down for
                        // down stems, bottom up for up stems. This way the first head of each
                        // cluster of seconds stays on the normal side.
                        notes.Sort((a, b) =>  b.Steps.CompareTo(a.Steps));
                    }
                    else {
                        notes.Sort((a, b) => a.Steps.CompareTo(b.Steps));
                    }

                    // Within a run of seconds the offset alternates. Example: steps 4,5,6 with an
                    // up stem put 5 to the right and leave 4 and 6 in place.
                    bool offsetNote = false;
                    for (int nIdx = 1; nIdx < notes.Count; nIdx++) {
                        if (Math.Abs(notes[nIdx].Steps - notes[nIdx - 1].Steps) <= 1) {
                            NotesOverlap = true;
                            // This is written on every overlap, and the down branch also sets it.
                            // Reading it afterwards therefore tells whether a down-stem cluster
                            // was offset.
                            NotesOffsetLeft = down;
                            if (!offsetNote) {
                                if (down) {
                                    notes[nIdx].OffsetLeft = true;
                                    NotesOffsetLeft = true;
                                }
                                else {
                                    notes[nIdx].OffsetRight = true;
                                    NotesOffsetRight = true;
                                }
                                offsetNote = true;
                            }
                            else {
                                offsetNote = false;
                            }
                            if (notes[nIdx].RenderAccidental != AccidentalSymbol.None
                                && notes[nIdx - 1].RenderAccidental != AccidentalSymbol.None) {
                                OverlappingAccidental = true;
                                // The flag goes on the upper note of the pair. That note has index
                                // nIdx-1 when sorting runs downward and nIdx when it runs upward.
                                notes[nIdx + (down ? -1 : 0)].OverlappingAccidental = true;
                            }
                        }
                        else {
                            offsetNote = false;
                        }
                    }
                }
                foreach (var n in NoteFrames) {
                    // Compute note positions now
                    n.ComputePosition();
                    // Every step needing a ledger line goes into the set, so several notes needing
                    // the same line add it only once.
                    foreach (int step in n.StaffLineSteps) {
                        LedgerLines.Add(step);
                    }
                }
                
                // The grace chord count must be set before the first SetLeftNote call, because the
                // grace width and positions depend on it.
                _graceChordCount = graceNotes.Count(n => !n.Flags.HasFlag(NoteFlag.Chord));
                // Two or more grace chords are drawn as beamed grace heads. A single grace chord
                // keeps its own glyph.
                if (_graceChordCount >= 2) {
                    foreach (var graceChord in NoteFrames.Where(n => n.SmallChordNum > 0)) {
                        graceChord.UseBeamedGraceHead();
                    }
                }
                Width = Options.GlyphNoteSize.Width;
                // The widest dot count among the notes sizes the right bearing. An empty mark has
                // 0 dots.
                DotCount = Mark.Notes.Any() ? Mark.Notes.Max(n => n.DotCount) : 0;
                HasAccidental = NoteFrames.Any(n => n.RenderAccidental != AccidentalSymbol.None);
                HasBeamToRight = Mark.Beams?.HasFlag(BeamFlag.Begin, BeamFlag.Continue) ?? false;
                StartsWithRest = !Mark.HasNote;
                NoteCount = Mark.NoteCount;

                // Left room is an offset head, one accidental column with its padding, and one
                // more column when two adjacent notes both carry accidentals. LayoutAccidentals
                // later replaces this with the shared column layout.
                SetLeftNote((NotesOffsetLeft? Options.GlyphNoteSize.Width : 0)
                            + (HasAccidental? Options.GlyphAccidentalSize.Width + Options.AccidentalPadding : 0)
                            + (OverlappingAccidental? Options.GlyphAccidentalSize.Width : 0));
                RightBearing = DotCount * (GlyphNames.GetZSize(GlyphName.NoteDot, Options.Scale).Width + 10 * Options.Scale)
                               + (NotesOffsetRight ? Options.GlyphNoteSize.Width : 0);

                float spacing = Options.NoteSpacing * Options.Scale;
                // The right bearing never falls below the note spacing or the chord-name overhang.
                RightBearing = Math.Max(RightBearing, spacing);
                RightBearing = Math.Max(RightBearing, _harmonyBearing);
                // Lyrics widen the bearings
                if (!Options.Flags.HasFlag(EngravingFlags.HideLyrics)) {
                    var noteIds = new HashSet<string>(Mark.Notes.Select(n => n.GetScoreUuid()));
                    foreach (var lyric in Mark.MeasureStaffScorePart.GetSpansOnBeat<LyricSpan>(Mark.BeatNumber)) {
                        if (lyric.StartId != null && noteIds.Contains(lyric.StartId)) {
                            if (!string.IsNullOrWhiteSpace(lyric.Text)) {
                                // A lyric centred under the head overhangs each side by half of
                                // (text width − head width), plus 15% of the font size. Example:
                                // text 60 and head 12 give 24 + 0.15·size.
                                float bearing = (Options.GetFontMetrics(lyric.FontFace).MeasureText(lyric.Text, Options.WordsFontSize).Width - Options.GlyphNoteSize.Width) / 2f + Options.WordsFontSize * 0.15f;
                                // A syllable that continues the word needs extra room on the right
                                // (40% of the font size) for its hyphen.
                                bool hyphen = lyric.Flags.HasFlag(SpanFlag.Begin) || lyric.Flags.HasFlag(SpanFlag.Middle);
                                _lyricLeft = Math.Max(_lyricLeft, bearing);
                                RightBearing = Math.Max(RightBearing, bearing + (hyphen ? Options.WordsFontSize * 0.40f : 0));
                            }
                        }
                    }

                    // The left note extent is unchanged. The call only rebuilds LeftBearing so
                    // that it takes in _lyricLeft.
                    SetLeftNote(LeftNote); // recompute LeftBearing with the lyric extent
                }
            }
        }
        
        private void SetLeftNote(float leftNote) {
            LeftNote = leftNote;
            // The left extents stack outward: note, then arpeggio, then grace chords, then a
            // mid-measure clef. Each value includes the ones inside it.
            LeftAnnotations = LeftNote + (Mark.Flags.HasFlag(MarkFlag.Arpeggiate) 
                ? GlyphNames.GetZSize(GlyphName.Arpeggio, Options.Scale).Width 
                + Math.Max(Options.AccidentalPadding, Options.StaffLineHeight * 0.4f) : 0);
    
            LeftGrace = LeftAnnotations + _graceChordCount
                * GlyphNames.GetZSize(GlyphName.Acciacatura, Options.Scale).Width * 1.5f;
            float graceAccPad = Options.GlyphAccidentalSize.Width + Options.AccidentalPadding * 0.5f;
            float graceShift = 0;
            for (int chord = 1; chord <= _graceChordCount; chord++) {
                var graceChord = NoteFrames.Where(n => n.SmallChordNum == chord).ToList();
                foreach (var g in graceChord) {
                    // Grace chord n sits n head widths (1.5×, or 2× when beamed) left of the
                    // annotations. Each earlier grace chord with an accidental pushes it further
                    // by graceShift.
                    g.GlyphRect.Position.X = -LeftAnnotations - g.GlyphRect.Width * (g.IsBeamedGrace?2.0f:1.5f) * chord - graceShift;
                }

                // This runs after positioning, so a chord's own accidental moves only the chords
                // further left.
                if (graceChord.Any(n => n.RenderAccidental != AccidentalSymbol.None)) {
                    graceShift += graceAccPad;
                }
            }
            LeftGrace += graceShift;
            
            // A clef change is drawn only for a mark that does not open the measure. The first
            // mark's clef is left to the measure.
            LeftClef = LeftGrace + (!IsFirstInMeasure && Mark.Clef != null 
                ? GlyphNames.GetZSize(ClefSigns.ToGlyphName(Mark.Clef.Sign), Options.Scale).Width
                + Options.KeyClefPad
                : 0);
            float clefPad = !IsFirstInMeasure && Mark.Clef != null ? Options.KeyClefPad : 0;
            // The bearing is the largest of the clef extent plus its pad, the note spacing, the
            // lyric overhang and the harmony overhang.
            LeftBearing = Math.Max(Math.Max(Math.Max(LeftClef + clefPad, Options.NoteSpacing * Options.Scale), _lyricLeft), _harmonyBearing);
        }
        /// <summary>
        /// Moves this mark's rests clear of the notes of the other voices sounding at the same time,
        /// in whole note-height steps.
        /// </summary>
        internal void DisplaceRests() {
            // Neighbours are gathered from both lists. The other voices' note heads are what a
            // rest must clear.
            var pier = PriorVoices.Concat(FollowingVoices).ToList();
            var pierSteps = pier.SelectMany(o => o.NoteFrames.Where(n => !n.IsRest)
                .Select(n => (o.Mark.Voice, n))).ToList();
            float halfLine = Options.GlyphNoteSize.Height;
            if (!pierSteps.Any()) {
                // The other voices hold only rests: move this voice's rests two steps up when it is
                // the lowest-numbered voice, otherwise two steps down.
                if (!pier.Any(v => v.NoteFrames.Any(n => n.IsRest)))
                    return;
                // The direction is picked from voice numbers alone, because there are no heads to
                // measure against.
                bool downward = pier.All(v => Mark.Voice < v.Mark.Voice);
                foreach (var a in NoteFrames.Where(n => n.IsRest)) {
                    a.GlyphRect.Position.Y += (downward ? 2 : -2) * halfLine;
                }

                return;
            }

            foreach (var a in NoteFrames.Where(n => n.IsRest)) {
                // The ink insets trim the rest's empty glyph margins, so that only the visible
                // part is checked against the notes.
                var innerBox = GlyphNames.GetInkInsets(a.GlyphName);
                float top = a.GlyphRect.Position.Y + innerBox.Item2 * a.GlyphRect.Height;
                float bottom = a.GlyphRect.Position.Y + (1 - innerBox.Item4) * a.GlyphRect.Height;
                // A lower voice number than every other sounding voice puts the rest above them.
                // Any other voice puts it below.
                if (pierSteps.All(o => Mark.Voice < o.Voice)) {
                    // Move rests up above the other voices' notes, minimum number of steps (ceiling)
                    float deltaTop = pierSteps.Max(o => o.n.GlyphRect.Position.Y + o.n.GlyphRect.Height)
                        + halfLine * 0.5f - top;
                    if (deltaTop > 0) {
                        // The move is rounded up to whole note heights, so the rest stays on the
                        // staff grid. Example: a gap of 1.3 heights moves it 2 heights.
                        a.GlyphRect.Position.Y += MathF.Ceiling(deltaTop / halfLine) * halfLine;
                    }
                }
                else {
                    // Move rests down below the other voices' notes.
                    float shift = bottom + halfLine * 0.5f - pierSteps.Min(o => o.n.GlyphRect.Position.Y);
                    if (shift > 0) {
                        a.GlyphRect.Position.Y -= MathF.Ceiling(shift / halfLine) * halfLine;
                    }
                }
            }
        }
        
        
        public Dictionary<NoteFrame, float> AccidentalRight { get; } = new Dictionary<NoteFrame, float>();

        private bool _accidentalsLaidOut;
        private readonly int _graceChordCount;
        private float _lyricLeft;
        private readonly float _harmonyBearing;

        /// <summary>Outer edge of this mark's notes, accidentals and annotations on the top or bottom side.</summary>
        public float SideExtent(bool top) {
            float extent = top ? NoteTop : NoteBottom;
            if (Mark.Flags.HasFlag(MarkFlag.Arpeggiate)) {
                // The arpeggio reaches half a staff line past the topmost and bottommost notes.
                if (NoteFrames.Any(n => !n.IsRest)) {
                    float step = Options.StaffLineHeight * 0.5f;
                    extent = top
                        ? Math.Max(extent, NoteFrames.Where(n => !n.IsRest).Max(n => n.NoteTop) + step)
                        : Math.Min(extent, NoteFrames.Where(n => !n.IsRest).Min(n => n.NoteBottom) - step);
                }
            }
            extent = top ? Math.Max(extent, AccidentalExtent(true)) : Math.Min(extent, AccidentalExtent(false));
            foreach (var annotation in AnnotationFrames) {
                if (!annotation.StaffAlign && annotation.Below != top) {
                    extent = top ? Math.Max(extent, annotation.Rect.Y + annotation.Rect.Height)
                        : Math.Min(extent, annotation.Rect.Y);
                }
            }
            return extent;
        }
        
        /// <summary>
        /// The extreme y of this mark's accidentals: the highest top (top) or the lowest bottom.
        /// Distinct from NoteTop/NoteBottom, which count the notes rather than the accidentals.
        /// </summary>
        private float AccidentalExtent(bool top) {
            // A mark with no accidentals returns the opposite extreme, so callers' Max or Min
            // ignores it.
            float extent = top ? float.MinValue : float.MaxValue;
            foreach (var note in NoteFrames.Where(n => !n.IsRest && n.RenderAccidental != AccidentalSymbol.None)) {
                // Any flat spelling is measured as a flat glyph, and every other accidental as a
                // natural.
                GlyphName glyph = note.RenderAccidental.ToString().Contains("Flat")
                    ? GlyphName.AccidentalFlat : GlyphName.AccidentalNatural;
                float center = note.NoteBottom - Options.GetGlyphAccidentalCenter(glyph);
                extent = top
                    ? Math.Max(extent, center + GlyphNames.GetZSize(glyph, Options.Scale).Height)
                    : Math.Min(extent, center);
            }
            return extent;
        }

        /// <summary>
        /// Shares one stem among the voices stemmed the same way at the same offset: a flagged, unbeamed
        /// stem reaches out to the farthest co-stemmed voice's stem end.
        /// </summary>
        internal void ShareStem() {
            // Only a flagged, unbeamed stem shares. A beamed stem's end belongs to its beam.
            if (!HasStem || Mark.BeamChain is { Marks.Count: > 1 } || NoteFrames.All(n => n.NumFlags == 0)) {
                return;
            }
            foreach (var voice in PriorVoices.Concat(FollowingVoices)) {
                if (voice.HasStem && voice.IsStemDown == IsStemDown
                    && Math.Abs(voice.VoiceLeftOffset - VoiceLeftOffset) <= 1f) {
                    // The stem only grows toward the farthest end, never back toward its own
                    // target.
                    StemActualY = IsStemDown ? Math.Min(StemActualY, voice.StemActualY)
                        : Math.Max(StemActualY, voice.StemActualY);
                }
            }
        }

        /// <summary>
        /// Once positions are final: lays each merged voice's annotations out, clear of every
        /// merged voice's notes and the staff — up when its stem is up, down when it's down — in
        /// voice order, one shared cursor each way. Lone voices are left to <see cref="ComputeAnnotationPositions()"/>.
        /// </summary>
        internal void LayoutVoiceAnnotations() {
            var group = PriorVoices.Concat(new[] { this }).Concat(FollowingVoices)
                .Distinct().OrderBy(m => m.Mark.Voice).ToList();
            // The shared layout runs once per group. Only the lowest-numbered voice drives it, and
            // every other member returns.
            if (group.Count < 2 || group[0] != this) {
                return;
            }
            // Both cursors start beyond the whole group's notes and the staff, so no voice's
            // annotations cut into another's notes.
            float topStart = group.Max(m => m.NoteTopEdge) + AnnotationPad;
            float bottomStart = group.Min(m => m.NoteBottomEdge) - AnnotationPad;
            foreach (var v in group) {
                // A stemless voice goes above when it is the first voice and below otherwise.
                bool below = v.HasStem ? v.IsStemDown : v != group[0];
                // Strong accents and fermatas keep the side they were created with.
                foreach (var a in v.AnnotationFrames.Where(a => a.GlyphName != GlyphName.StrongAccentUp
                    && a.GlyphName != GlyphName.Fermata)) {
                    a.Below = below;
                }
                (topStart, bottomStart) = v.ComputeAnnotationPositions(topStart, bottomStart);
            }
        }

        /// <summary>
        /// Moves a dot, staccatissimo or tenuto annotation that falls on a staff line to the next space
        /// further out, so it sits between the staff lines instead of straddling one. Text and other
        /// glyphs are left where they are.
        /// </summary>
        private float InSpace(MarkAnnotationFrame annotation, float y, bool below) {
            if (annotation.Text != null
                || annotation.GlyphName is not (GlyphName.NoteDot or GlyphName.Staccatissimo or GlyphName.Tenuto)) {
                return y;
            }
            float half = annotation.Rect.Height / 2;
            float center = y + half;
            for (int line = 0; line < 5; line++) {
                // Steps 1, 3, 5, 7 and 9 are taken here as the five staff lines.
                float lineY = _outline.GetStepY(line * 2 + 1);
                // Only an annotation within a quarter of a line height of a line moves. It moves
                // one step outward, away from the notes.
                if (Math.Abs(center - lineY) < Options.StaffLineHeight * 0.25f) {
                    return _outline.GetStepY(line * 2 + 1 + (below ? -1 : 1)) - half;
                }
            }
            return y;
        }

        /// <summary>
        /// Figures out the vertical positions of this mark's annotation frames (above and below the notes).
        /// </summary>
        public void ComputeAnnotationPositions() {
            ComputeAnnotationPositions(null, null);
        }
        
        /// <summary>
        /// Figures out the vertical positions of annotation frames (above and below the staff) within a mark,
        /// starting from the given edges when voices share one layout.
        /// Grace note annotations are placed below their grace note.
        /// </summary>
        /// <returns>Edges of these annotation frames</returns>
        private (float topEdge, float bottomEdge) ComputeAnnotationPositions(float? topStart, float? bottomStart) {
            if (NoteFrames.Any()) {
                // With an up stem the top is the stem end. Otherwise it is the highest head, which
                // is the last one after the sort by steps.
                NoteTop = HasStem && !IsStemDown ? StemActualY : NoteFrames.Last().NoteTop;
                // The edge never falls inside the staff, so annotations always begin outside it.
                NoteTopEdge = Math.Max(NoteTop, Options.MeasureHeightAboveBelow + Options.StavesHeight);
                NoteBottom = HasStem && IsStemDown ? StemActualY : NoteFrames.First().NoteBottom;
                NoteBottomEdge = Math.Min(NoteBottom, Options.MeasureHeightAboveBelow);
            }
            else { // Empty record, e.g. harmony
                NoteTop = NoteBottom = Options.MeasureHeightAboveBelow + Options.StavesHeight / 2;
                NoteTopEdge = Options.MeasureHeightAboveBelow + Options.StavesHeight;
                NoteBottomEdge = Options.MeasureHeightAboveBelow;
            }
            // "Close" annotations stack from the notes (topEdge). The others stack from beyond
            // both the notes and the staff. Given start values override both.
            float topNoteAndAnnotationsEdge = topStart ?? NoteTopEdge + AnnotationPad,
                bottomNoteAndAnnotationsEdge = bottomStart ?? NoteBottomEdge - AnnotationPad,
                topEdge = topStart ?? NoteTop + AnnotationPad,
                bottomEdge = bottomStart ?? NoteBottom - AnnotationPad;
            var notes = NoteFrames.Where(n => !n.IsRest).ToList();
            if (notes.Any()) {
                float minVerticalSpacing = Options.StaffLineHeight * 0.8f + AnnotationPad;
                var top = notes.Last();
                var bottom = notes.First();
                bool multiStep = notes.Count > 1;
                // A tie curves away from the stem. A tied top note pushes the top annotations up,
                // unless it is a lone note under an up stem, where its tie goes below.
                if (IsTied(top) && (multiStep || !HasStem || IsStemDown)) {
                    topNoteAndAnnotationsEdge = Math.Max(topNoteAndAnnotationsEdge, top.NoteTop + minVerticalSpacing);
                    topEdge = Math.Max(topEdge, top.NoteTop + minVerticalSpacing);
                }
                if (IsTied(bottom) && (multiStep || (HasStem && !IsStemDown))) {
                    bottomNoteAndAnnotationsEdge = Math.Min(bottomNoteAndAnnotationsEdge, bottom.NoteBottom - minVerticalSpacing);
                    bottomEdge = Math.Min(bottomEdge, bottom.NoteBottom - minVerticalSpacing);
                }
            }
            
            foreach (var annotation in AnnotationFrames) {
                // Grace note annotations sit centered below their grace note
                var grace = annotation.GraceNote;
                if (grace != null) {
                    annotation.Rect.X = grace.GlyphRect.X + (grace.GlyphRect.Width - annotation.Rect.Width) / 2;
                    // A grace note's annotation sits below its head and moves neither cursor.
                    annotation.Rect.Y = grace.GlyphRect.Y + grace.GlyphRect.Height + AnnotationPad;
                }
                else if (annotation.StaffAlign) {
                    // A staff-aligned glyph such as the tremolo sits halfway along the stem, on
                    // the stem's x position.
                    annotation.Rect.Y = IsStemDown
                        ? (NoteBottom + StemActualY) / 2
                        : (NoteTop + StemActualY) / 2;
                    annotation.Rect.X = (IsStemDown? Options.GlyphNoteSize.Width : 0) 
                                        - annotation.Rect.Width / 2 + annotation.XOffset;
                }
                else if (annotation.Below) {
                    // Annotations that go below the staff and its notes: top aligned to be below the notes.
                    float newPosition = annotation.IsClose
                        ? bottomEdge
                        : Math.Min(bottomNoteAndAnnotationsEdge, bottomEdge);
                    newPosition = InSpace(annotation, newPosition - annotation.Rect.Height, true);
                    annotation.Rect.Y = newPosition;
                    newPosition -= annotation.Padding;
                    // A close annotation advances the close cursor. It also pulls the outer cursor
                    // along, so later outer annotations still clear it.
                    if (annotation.IsClose) {
                        bottomEdge = newPosition;
                    }
                    else {
                        bottomNoteAndAnnotationsEdge = newPosition;
                    }
                    if (annotation.IsClose) {
                        bottomNoteAndAnnotationsEdge = Math.Min(bottomNoteAndAnnotationsEdge, bottomEdge);
                    }
                    annotation.Rect.X = annotation.XOffset;
                }
                else { // Annotations above the notes
                    float newPosition = annotation.IsClose
                        ? topEdge
                        : Math.Max(topNoteAndAnnotationsEdge, topEdge);
                    newPosition = InSpace(annotation, newPosition, false);
                    annotation.Rect.Y = newPosition;
                    newPosition += annotation.Rect.Height + annotation.Padding;
                    if (annotation.IsClose) {
                        topEdge = newPosition;
                        topNoteAndAnnotationsEdge = Math.Max(topNoteAndAnnotationsEdge, topEdge);
                    }
                    else {
                        topNoteAndAnnotationsEdge = newPosition;
                    }
                    annotation.Rect.X = annotation.XOffset;
                }
            }

            AnnotationTopEdge = Math.Max(topNoteAndAnnotationsEdge, topEdge);
            AnnotationBottomEdge = Math.Min(bottomNoteAndAnnotationsEdge, bottomEdge);
            // Grace note annotations were placed on their own; include their tops.
            foreach (var annotation in AnnotationFrames.Where(a => a.GraceNote != null)) {
                // Grace annotations sit below their heads but can still reach above the other
                // annotations, so their tops are included.
                AnnotationTopEdge = Math.Max(AnnotationTopEdge, annotation.Rect.Y + annotation.Rect.Height);
            }
            TopEdge = Math.Max(Math.Max(AnnotationTopEdge, NoteTopEdge), AccidentalExtent(true));
            BottomEdge = Math.Min(Math.Min(AnnotationBottomEdge, NoteBottomEdge), AccidentalExtent(false));
            return (AnnotationTopEdge, AnnotationBottomEdge);
        }
        private static bool IsTied(NoteFrame n) 
            => (n.Note.Flags & (NoteFlag.TieStart|NoteFlag.TieStop)) != 0;
        
        /// <summary>
        /// Lays out the accidentals of this mark and its co-sounding voices in columns left of the notes,
        /// then widens the voices' bearings to fit them.
        /// </summary>
        internal void LayoutAccidentals() {
            // Every voice in the group shares one layout, and the first call marks all of them. A
            // later call on any member therefore returns here.
            if (_accidentalsLaidOut) {
                return;
            }
            // Mark every voice as laid out, so the shared layout runs once.
            var voices = PriorVoices.Concat(new[] { this }).Concat(FollowingVoices).Distinct().ToList();
            foreach (var v in voices) {
                v._accidentalsLaidOut = true;
            }
            // All voices' accidentals go into shared columns.
            var notes = voices.SelectMany(m => m.NoteFrames.Where(n => !n.IsRest && !NoteFlags.IsGraceNote(n.Note.Flags))
                .Select(n => (mark: m, note: n, x: m.VoiceLeftOffset + n.GlyphRect.X))).ToList();
            if (!notes.Any()) {
                return;
            }
            float groupLeft = notes.Min(h => h.x);
            float accWidth = Options.GlyphAccidentalSize.Width, gap = Options.AccidentalPadding;

            // Columns: the steps in each and its widest glyph count. Assigned from the highest note down;
            // a note goes into the first column with no step closer than a sixth.
            var groups = new List<(List<int> steps, int glyphs)>();
            var placed = new List<(MarkFrame mark, NoteFrame note, int group)>();
            // Accidentals are placed from the highest note down. Each goes into the first column
            // that has no step within five of its own. Example: steps 10, 8 and 3 give columns
            // {10, 3} and {8}.
            foreach (var (mark, note, _) in notes.Where(h => h.note.RenderAccidental != AccidentalSymbol.None).OrderByDescending(h => h.note.Steps)) {
                // Glyph count of this accidental (a natural is one)
                int glyphs = Math.Max(1, note.Note.Accidental == AccidentalSymbol.Natural
                    ? 1 : GlyphNames.GetAccidentalGlyphNames(AccidentalSymbols.ToSemitones(note.Note.Accidental)).Item1.Count);
                int g = 0;
                while (g < groups.Count && groups[g].steps.Any(s => Math.Abs(s - note.Steps) < 6)) {
                    g++;
                }
                if (g == groups.Count) {
                    groups.Add((new List<int>(), 0));
                }
                groups[g].steps.Add(note.Steps);
                groups[g] = (groups[g].steps, Math.Max(groups[g].glyphs, glyphs));
                placed.Add((mark, note, g));
            }

            // Columns stack leftward from the leftmost note head, clearing a down stem there.
            var groupRight = new List<float>();
            // A down stem on the leftmost head lies on its left side. The first column then starts
            // a stem's thickness plus a little more further out.
            bool mergedBelow = notes.Any(h => h.x <= groupLeft + 1 && h.mark.HasStem && h.mark.IsStemDown);
            float right = groupLeft - gap - (mergedBelow ? Options.StemLineThickness + Options.StaffLineHeight * 0.1f : 0);
            foreach (var group in groups) {
                groupRight.Add(right);
                right -= group.glyphs * accWidth + gap;
            }
            foreach (var (mark, note, group) in placed) {
                // Positions are stored relative to each voice's own shift, because that voice
                // draws its accidentals in its own frame.
                mark.AccidentalRight[note] = groupRight[group] - mark.VoiceLeftOffset;
            }

            // Keep each mark clear of the accidentals (they may sit left of its notes).
            float keep = groups.Any() ? right + gap : groupLeft;
            foreach (var mark in voices) {
                // Each voice's left note extent is how far the accidentals reach left of its own
                // column. It is never negative.
                mark.SetLeftNote(Math.Max(0, mark.VoiceLeftOffset - keep));
            }

            // Finally, make space for the other voices' augmentation dots past a voice shifted to the right
            float dotPad = GlyphNames.GetZSize(GlyphName.NoteDot, Options.Scale).Width + 10 * Options.Scale;
            foreach (var mark in voices) {
                float shift = mark.VoiceRightOffset;
                if (shift <= 0) {
                    continue;
                }
                // A voice shifted right must leave room for the largest dot count among the other
                // voices, whose dots fall under its heads.
                int dots = Math.Max(0, voices.Where(o => o != mark).Select(o => o.DotCount).DefaultIfEmpty(0).Max());
                mark.RightBearing = Math.Max(mark.RightBearing, shift + dots * dotPad + Options.NoteSpacing * Options.Scale);
            }
        }
        
    }
}
