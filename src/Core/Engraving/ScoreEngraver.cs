using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Engraving.Engravings.Concepts;
using Veldetro.Core.Engraving.Engravings.Outline;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using TimeSpan = System.TimeSpan;
using SongCredits = Veldetro.Core.Songs.SongCredits;

namespace Veldetro.Core.Engraving
{
    public class ScoreEngraver : TransientObject
    {
        private ScoreEngraving _engraving;
        private ShapeGroup _rootShapeGroup;

        /// <summary>
        /// Skia's max raster side. Cover renderers assert against this — expose it so a
        /// caller can cap its measure row BEFORE rendering (rasterise/layout failure is a
        /// process-killing C++ coredump, not a catchable exception). Measure row ≈ this
        /// over the measure pitch.
        /// </summary>
        public const int MaxRasterSize = 8192;

        public List<ScorePart> Parts { get; } = new List<ScorePart>();
        internal readonly InstrumentType InstrumentType = InstrumentType.Piano;
        public Score             Score  { get; }
        internal ScoreOutline    Outline { get; private set; }
        internal EngravingOptions Options { get; private set; }

        private readonly Dictionary<string, MeasureEngraving>  _measureMap = new Dictionary<string, MeasureEngraving>();
        private readonly Dictionary<string, MarkEngraving>     _markMap    = new Dictionary<string, MarkEngraving>();
        private readonly Dictionary<string, NoteEngraving>     _noteMap    = new Dictionary<string, NoteEngraving>();

        #region PositionOfBeat

        public float GetPositionOfBeat(Int64 beatNumber, bool measureStart = false)
        {
            return Outline.GetPositionOfBeat(beatNumber, measureStart);
        }

        /// <summary>
        /// The beat range `[first, last)` of the measure containing `beatNumber`, from the
        /// engraved outline — so callers don't approximate a measure as the time signature's
        /// natural value (a 4096-beat measure for a long meter). Falls back to the single
        /// beat for a score with no measures.
        /// </summary>
        public (Int64 first, Int64 last) GetMeasureBeats(Int64 beatNumber)
        {
            // The containing measure is the last slice starting at or before the beat; a negative
            // beat before every slice falls back to the first measure.
            var slice = Outline.MeasureSlices.LastOrDefault(s => s.BeatNumber <= beatNumber)
                        ?? Outline.MeasureSlices.FirstOrDefault();
            // The upper bound is exclusive: a 4-beat measure at beat 8 gives (8, 12).
            return slice != null ? (slice.BeatNumber, slice.BeatNumber + slice.BeatDuration)
                                 : (beatNumber, beatNumber);
        }

        // Strip x of the first system's row origin — add a row-local beat position to it
        // to land in strip space. 0 when no system is engraved.
        public float StripRowX => Systems.Count != 0
            ? Systems[0].page.Position.X + Systems[0].row.Position.X
            : 0f;

        public float GetStripPositionOfBeat(Int64 beatNumber)
        {
            return StripRowX + GetPositionOfBeat(beatNumber);
        }
        #endregion
        #region Note interface

        internal NoteEngraving FindNoteEngraving(string noteUuid)
        {
            return !_noteMap.ContainsKey(noteUuid) ? null : _noteMap[noteUuid];
        }

        // Note-head rectangles for every engraved note, in STRIP SPACE for the first row —
        // i.e. exactly where the cover raster puts them (page Y flip included), so the
        // result compares directly with the cover. Empty until the score is engraved.
        // This is the hit-region geometry for story covers.
        public IReadOnlyDictionary<string, ZRect> GetNoteHeadRects()
        {
            var rects = new Dictionary<string, ZRect>();
            foreach (var kv in _noteMap)
            {
                var note = kv.Value;
                // Rests have no note head to highlight.
                if (note.IsRest) continue;
                var glyph = note.NoteGlyphEngraving;
                // A glyph without a world offset has no placement yet, so its rect would be
                // meaningless; such notes are left out rather than reported at the origin.
                if (glyph.WorldOffset == null) continue; // not yet world-placed
                rects[kv.Key] = new ZRect(glyph.Position.X + glyph.WorldOffset.X,
                                          glyph.Position.Y + glyph.WorldOffset.Y,
                                          glyph.Size.Width, glyph.Size.Height);
            }
            return rects;
        }

        // One note's head as a highlight, in percentages of the strip crop. See
        // CoverHighlightPercents for the why. Pure, so zone maths is unit-testable.
        public static ZRect CoverHighlightPercent(ZRect noteHead, ZRect crop,
            float pageHeight, float pageOriginY = 0f)
        {
            // A zero-size crop would divide by zero below, so it is rejected up front.
            if (crop.Width <= 0 || crop.Height <= 0)
                throw new ArgumentException("The cover crop is empty", nameof(crop));
            // The strip is re-rooted flipped (ShapeGroup.ToStrip) so the first row is on
            // top — invert each note head against the page height before cropping.
            float stripY = pageHeight - (noteHead.Top - pageOriginY);
            return new ZRect(
                100f * (noteHead.X - crop.X) / crop.Width,
                100f * (stripY - crop.Y) / crop.Height,
                100f * noteHead.Width / crop.Width,
                100f * noteHead.Height / crop.Height);
        }

        // For each note, its head as a highlight over the strip image — in PERCENT of the
        // strip crop, the unit story rendering wants, straight from the engraver's own
        // geometry so the cover and the live engraver cannot drift apart. A note with no
        // head rect is skipped.
        // `noteHeads` is GetNoteHeadRects(), computed once by the caller.
        public static List<ZRect> CoverHighlightPercents(IReadOnlyDictionary<string, ZRect> noteHeads,
            ZRect crop, float pageHeight, IEnumerable<Note> notes, float pageOriginY = 0f)
        {
            var ret = new List<ZRect>();
            foreach (var note in notes)
            {
                // Notes absent from the engraved map (rests, unplaced glyphs, excluded parts) are
                // skipped, so the result can be shorter than the input and is not index-aligned
                // with it.
                if (noteHeads.TryGetValue(note.GetScoreUuid(), out var head))
                    ret.Add(CoverHighlightPercent(head, crop, pageHeight, pageOriginY));
            }
            return ret;
        }
        #endregion
        #region Mark & Measure interface

        internal MarkEngraving FindMarkEngraving(string noteUuid)
        {
            return !_markMap.ContainsKey(noteUuid) ? null : _markMap[noteUuid];
        }

        internal MeasureEngraving FindMeasureEngraving(string noteUuid)
        {
            return !_measureMap.ContainsKey(noteUuid) ? null : _measureMap[noteUuid];
        }
        #endregion

        // ---- Strip chrome, from the engraver's own geometry ---------------------------
        // The viewer used to derive and re-add the strip's title, right position, tempo,
        // section labels, and copyright from strip APIs; the strip engraves one page
        // where the book engraves one per page, so the re-add doubled every gap and cue.
        // These expose what the STRIP already engraved — tests assert on them, the strip
        // adds nothing, and the two compositions stop fighting.

        // The strip's first row: the title + right chrome for the viewer to align over the
        // image. Everything the wire and the frame keep consuming stays separate;
        // composition is done here, once.
        internal PageRowEngraving FirstRow
        {
            get
            {
                var page = _engraving.Pages.FirstOrDefault();
                return page?.Rows.FirstOrDefault();
            }
        }

        // The right edge the strip's title marks must reach on the first row (0 when the
        // score breaks into lines).
        internal float StripFooterRight => Options.HasLineBreaks
                ? 0f : _engraving.Pages.First().FooterRight;

        // Tempo positions: every text shape any page carries that bears an absolute beat
        // number (a tempo marking's phrase). The viewer maps beats→columns for its banner
        // cues in the same strip space as, and in place of, the old world walk.
        internal List<(long beat, float inkRight)> TextInkRights()
        {
            var ret = new List<(long, float)>();
            void Walk(ShapeGroup group, float x)
            {
                // Positions accumulate down the group tree, so each text's right edge is in root
                // space.
                x += group.Position.X;
                foreach (var shape in group.Shapes)
                    if (shape is TextEngraving t)
                        ret.Add((t.BeatNumber, x + t.Position.X + t.Size.Width));
                foreach (var child in group.Children) Walk(child, x);
            }
            if (_rootShapeGroup != null) Walk(_rootShapeGroup, 0f);
            return ret;
        }

        // Every page chrome line — footer texts (title / credits / copyright) and watermark
        // rules — as page-local positions+styles, for a composing-page renderer (PDF). The
        // continuous strip engraves one page per line-break row where a book engraves one per
        // FIT page; a page that gets no rows never engraves its footer texts/rule, so a
        // renderer walking the GROUPS finds nothing and the lines are lost. Reading the
        // engraved ENGRAVINGS catches them wherever they engraved, with the engraver's own
        // page size and margins so the caller lays them out in the same metrics.
        internal IReadOnlyList<FooterMark> PdfFooterMarks()
        {
            var marks = new List<FooterMark>();
            foreach (var page in _engraving.Pages)
            {
                // A watermark rule becomes a text-less mark with Rule set; its page size is left
                // at 0.
                if (page.WatermarkRule != null)
                    marks.Add(new FooterMark { PageIndex = page.PageIdx, Text = "", Rule = true });
                foreach (var f in page.FooterEngravings)
                    marks.Add(new FooterMark
                    {
                        PageIndex  = page.PageIdx, Text = f.Text, Link = f.Link,
                        FontSize   = f.FontSize,
                        PageWidth  = page.PageSize.Width, PageHeight = page.PageSize.Height,
                    });
            }
            return marks;
        }

        internal sealed class FooterMark
        {
            public int PageIndex { get; set; }
            public string Text { get; set; } = "";
            public string Link { get; set; }
            public bool Rule { get; set; }
            public float FontSize { get; set; }
            public float PageWidth { get; set; }
            public float PageHeight { get; set; }
        }

        public BeatRange PreviewBeatRange => Outline.PreviewBeatRange;
        public BeatRange CoverBeatRange   => Outline.CoverBeatRange;

        // Width and height of a PNG from its header (IHDR at bytes 16-23), without
        // decoding it; false when the bytes are not a PNG.
        public static bool TryReadPngSize(byte[] png, out int width, out int height)
        {
            width = height = 0;
            // A PNG is accepted only if it has at least 24 bytes, starts with the 8-byte
            // signature's first four bytes and names the IHDR chunk at bytes 12-15; anything
            // shorter or different yields false with both sizes 0.
            if (png.Length < 24 || png[0] != 137 || png[1] != 80 || png[2] != 78 || png[3] != 71
                || png[12] != 0x49 || png[13] != 0x48 || png[14] != 0x44 || png[15] != 0x52)
                return false;
            // IHDR stores width then height as big-endian 32-bit values; a value of 2^31 or more
            // would come back negative here.
            width  = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
            height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
            return true;
        }
        public BeatRange FitWidth(BeatRange range, float maxWidth = ScoreEngraver.MaxRasterSize)
        {
            // The Skia raster hard limit. A cues "row" window is rendered as one strip
            // image, so cap it here (cue-local instead of cumulative): a ballad/long line
            // otherwise asks Skia for a raster/path it rejects. Keep the measures
            // that fit the capped window and render that.
            float x0 = Outline.GetPositionOfBeat(range.Minimum, true);
            // Fast path: when the whole range already fits within maxWidth it is returned
            // unchanged, measure boundaries untouched.
            if (Outline.GetPositionOfBeat(range.Maximum, true) - x0 <= maxWidth) return range;
            long end = range.Minimum;
            foreach (var slice in Outline.MeasureSlices)
            {
                // Walk measures in beat order and grow the window one whole measure at a time, so
                // the capped range always ends on a barline.
                long e = Veldetro.Core.Time.SongBeatSpans.GetBeatEndNumber(slice);
                // Measures ending at or before the range start contribute nothing to this window.
                if (e <= range.Minimum) continue;
                if (e > range.Maximum) break;
                // Stop at the first measure whose end would overshoot maxWidth; later measures lie
                // further right and cannot fit either.
                if (Outline.GetPositionOfBeat(e, true) - x0 > maxWidth) break;
                end = e;
            }
            // When not even the first measure fits, the original range comes back uncapped rather
            // than an empty range.
            return end <= range.Minimum ? range
                : new BeatRange(range.Minimum, end);
        }

        /// <summary>
        /// Widest measure overlapping the beat window. Its end lands WIDE_GAP-padded past
        /// every note, so it is the per-window width differences line renderers reserve to
        /// keep a trailing barline off the next touching run's notes. 0 over no measures
        /// (callers hold on the lower bound, so the unknown contributes nothing).
        /// </summary>
        public float WidestMeasure(long from, long to)
        {
            float widest = 0f;
            foreach (var m in Outline.MeasureSlices)
                if (m.BeatNumber + m.BeatDuration > from && m.BeatNumber < to)
                    widest = Math.Max(widest, m.Size.Width);
            return widest;
        }

        private BeatRange GetBeatRange(BeatRange beatRange = null)
        {
            // With no explicit range the whole score is covered, from beat 0 to the latest end of
            // any part.
            var ret = beatRange ?? new BeatRange(0, Parts.Max(p => SongBeatSpans.GetBeatEndNumber(p)));
            return ret;
        }

        // Credit display names by type, distinct in first-seen order — the same composition
        // the Unity viewer uses (Scores.cs). Core is shared by iOS/Android/Windows clients,
        // so the printed composer/arranger/lyricist block must live here.
        private string CreditNames(params SongCredits.CreditType[] types)
        {
            var names = Score.Credits?.ArtistCredits
                .Where(c => types.Contains(c.Type))
                .Select(c => c.DisplayName)
                .Where(n => !string.IsNullOrWhiteSpace(n))
                .Distinct()
                .ToList();
            // Null, rather than an empty string, when no credit of the requested types has a
            // usable name, so callers can fall back.
            return names != null && names.Any() ? string.Join(", ", names) : null;
        }

        #region Constructors & Engraving
        public ScoreEngraver(IZContext context, Score score, EngravingOptions opts = null) : base(context)
        {
            Score = score;
            Options = opts ?? new EngravingOptions { Context = context };

            // Respect the excluded instruments. Dropping them here (as declared parts)
            // reaches render and grading together, so cues/replay/spatial — all of which
            // build a ScoreEngraver from the same score — stop paging/grading the excluded
            // staves, not just the PNG.
            for (var i=0; i < Score.Parts.Count; i++)
            {
                var exclPart = !Options.IncludesPart(Score.Parts[i].Id);
                var exclInstr = Options.IncludedInstruments.Any() &&
                                !Options.IncludedInstruments.Contains(Score.Parts[i].Instrument);
                if (exclPart || exclInstr) continue;
                
                Parts.Add(Score.Parts[i]);
            }

            // Every later step needs at least one part, so an all-excluded score fails here.
            if (!Parts.Any()) throw new ArgumentException("No parts found for rendering");

            Outline = new ScoreOutline(Parts, Options);

            _engraving = new ScoreEngraving(this, Score);

            // While there is at least one measure row to add:
            //    if there is still room on the current page
            //       add the row to the current page
            //    else
            //       move the current page out of the way
            //       add a new page above the current page
            //       add this row to the new page
            //
            // In continuous mode with line breaks the whole score is ONE streaming page:
            // every measure row is stacked at the SystemGap, and the page is sized upfront
            // to hold all of them.
            var page = _engraving.AddPage();

            var continuousPagePerSystem = Options.IsContinuous && Options.HasLineBreaks;

            if (continuousPagePerSystem)
            {
                // ONE page for every system: the continuous/streaming page with line breaks.
                // Determined upfront from the measure rows and the gaps between them.
                var total = Outline.MeasureRows.Sum(r => r.Height)
                            + SystemGap * Math.Max(0, Outline.MeasureRows.Count - 1);
                page.PageSize = new ZSize(page.PageSize.Width, total + page.Margins * 2);
            }
            else
            {
                if (Options.Visualization == EngravingVisualization.SheetMusic)
                {
                    page.AddTitle(Score.Title, Score.Subtitle,
                        Score.Credits?.ComposerText ??
                            CreditNames(SongCredits.CreditType.Composer,
                                        SongCredits.CreditType.Arranger),
                        Score.Credits?.LyricistText ??
                            CreditNames(SongCredits.CreditType.Lyricist));
                }

                // Rights are added before moving away from the page
                page.AddRights(Score.Credits?.Rights);
            }

            // rowPositionY tracks the stacked height of all pages and grows by one page height per
            // page break.
            var rowPositionY = page.Size.Height;
            foreach (var systemRow in Outline.MeasureRows)
            {
                var pageRow = page.AddRow(systemRow);

                if (continuousPagePerSystem)
                {
                    // Rows after the first are pulled down by SystemGap so the spacing matches the
                    // height reserved above.
                    if (pageRow.RowNumber > 0)
                        pageRow.Position = new ZPoint(pageRow.Position.X, pageRow.Position.Y - SystemGap);
                }
                else
                {
                    var atY = pageRow.Position.Y;
                    // Rows stack downward, so a row whose top falls below the page's usable bottom
                    // did not fit.
                    if (atY < page.BottomY)
                    {
                        // Out of room on this page
                        var tmpPage = page;

                        // Remove the row and space remaining rows
                        page.Rows.Remove(pageRow);
                        // The overflowing row must leave the old page before respacing, or it
                        // would be laid out there too.
                        page.SpaceRows();

                        page = _engraving.AddPage();

                        // Move the new page above the old page
                        page.Position = new ZPoint(page.Position.X,
                            tmpPage.Position.Y - page.Size.Height);

                        // Offset the row to below the page header
                        pageRow.Position = new ZPoint(pageRow.Position.X, page.AtY - pageRow.Size.Height);

                        // RowNumber is page-local, so it restarts from the new page's row count.
                        pageRow.RowNumber = page.Rows.Count;
                        page.Rows.Add(pageRow);
                        rowPositionY += page.Size.Height;
                    }
                }

                foreach (var scorePartEngraving in pageRow.ScoreParts)
                {
                    foreach (var staffEngraving in scorePartEngraving.Staves)
                    {
                        // Every staff in the row must be engraved before the cross-staff beam pass
                        // below can run.
                        EngraveStaff(staffEngraving);
                    }
                }

                // Second pass: a cross-staff beam sits in the lower staff with its upper
                // notes in the one above, so the cross-staff test can only run once every
                // staff in the row has engraved. In-staff beams are skipped.
                foreach (var scorePartEngraving in pageRow.ScoreParts)
                {
                    foreach (var staffEngraving in scorePartEngraving.Staves)
                    {
                        foreach (var me in staffEngraving.MeasureEngravings.Values)
                            me.EngraveCrossStaffBeams();
                    }
                }
            }

            if (!_engraving.Pages.Any()) throw new ArgumentException("No pages found for rendering");

            page.SetFinished();

            if (Options.HasLineBreaks)
            {
                // The piece's extent is the page stack — the first page's width and the
                // height of all pages together.
                _engraving.ScoreSize = new ZSize(
                    _engraving.Pages.First().Size.Width, rowPositionY);
            }
            else
            {
                // Nail the strip: trim the page to the engraved content and re-root the
                // tree from the content origin, so the raster comes back at exactly the
                // music's width instead of padded by PageLayout's A4 minimum
                _engraving.ScoreSize = page.FinishStrip(FirstRow);
            }

            // A height of 1 or less means nothing was laid out; failing here avoids an empty or
            // invalid raster.
            if (_engraving.Size.Height <= 1f)
            {
                throw new EngravingException(Context, "No height", null);
            }
            // The shape tree is built only after all pages and rows are final; later geometry
            // changes need another ToShapes.
            _rootShapeGroup = _engraving.ToShapes("Root");
            _rootShapeGroup.Size = _engraving.ScoreSize;
        }
        private NoteLetter GetNoteDisplayLetter(KeySignature key, NotePitch notePitch)
        {
            var chromaticIncr = key.Scale.GetNoteProperName(notePitch.NoteName);
            var displayLetter = NoteProperNames.ToNoteLetter(chromaticIncr);
            return displayLetter;
        }

        // Image point of the note glyph, (beatNumber, notePitch) — drives the hit
        // circle / ball animation. Matches the engraved glyph position.
        public ZPoint GetWorldPositionOfNote(Int64 beatNumber, NotePitch notePitch,
            int takenDist = 100, NoteLetter takenLetter = NoteLetter.A)
        {
            // Negative beats are clamped to 0 so the lookup lands in the first measure.
            if (beatNumber < 0)  beatNumber = 0;
            var minHeight = int.MaxValue;
            var y = 0f;
            var x = Options.GlyphNoteSize.Width / 2;

            foreach (var staff in _engraving.AllStaves)
            {
                var measureEngraving = staff.MeasureEngravings.Values
                    .FirstOrDefault(m => m.ContainsBeatNumber(beatNumber));
                if (measureEngraving == null)
                {
                    ZContexts.Warning(Log, "[CLEF] staff {staff} has no measure at beat {beat}",
                        staff.Staff.Id, beatNumber);
                    continue;
                }
                var clef = measureEngraving.Clef;
                var key = measureEngraving.Measure.StaffScorePart.GetKeySignature(beatNumber);

                var displayLetter = GetNoteDisplayLetter(key, notePitch);
                var height = Math.Abs(ClefSigns.GetNumStepsOutsideStaves(clef.Sign, displayLetter, notePitch.OctaveNum));
                // Across staves, the one where the pitch sits fewest steps outside the lines wins;
                // y still 0 forces the first found staff to be taken.
                if (height < minHeight || y <= float.Epsilon)
                {
                    minHeight = height;
                    // Anchor to the ENGRAVED staff position (staff.Position.Y = StaveGap
                    // to the system's lower staff) plus the notehead's line offset above
                    // the clef's bottom line — NOT the derived num-staves*StaffHeight,
                    // which for 2+ staves assumed a distance that never engraves and
                    // pointed multi-staff scores at the wrong line. The hit target
                    // matches the glyph, so note hits land on the right line.
                    y = staff.Position.Y + Outline.GetStepY(
                            ClefSigns.GetStepsAboveBottomLine(clef.Sign, displayLetter,
                                notePitch.OctaveNum)
                            + NoteFrame.GetOttavaSteps(Outline, measureEngraving.Measure.StaffScorePart, staff.Staff.Id, beatNumber))
                        + Options.StaffLineThickness / 2;

                    // iOS bug? ball gets stuck with some notes. Offset the y position to compensate.
                    if (Math.Abs(takenDist) < 2 && takenLetter == displayLetter)
                    {
                        y += takenDist > 0
                            ? -Options.GlyphNoteSize.Height / 2
                            : Options.GlyphNoteSize.Height / 2;
                    }
                }
            }
            // y stays 0 only when no staff had a measure at this beat; the point is still returned
            // with y 0.
            if (y <= float.Epsilon)
            {
                ZContexts.Warning(Log, "[CLEF] beat {beat} not found {letter} {octave}", beatNumber, notePitch, notePitch.OctaveNum);
            }
            return new ZPoint(x, y);
        }

        public void PrepareToGrade(GradedAttempt attempt)
        {
            var measures = attempt.Staves.SelectMany(s => s.GradedMeasures).ToList();
            foreach (var staffEngraving in _engraving.AllStaves)
            {
                foreach (var measureEngraving in staffEngraving.MeasureEngravings.Values)
                {
                    measureEngraving.PrepareToGrade(measures);
                }
            }

            // Changes to note engravings necessitate ToShapes call
            _rootShapeGroup = _engraving.ToShapes(attempt.Id);
        }
        #endregion

        #region Drawing interface
        public ZSize ScoreSize => _engraving.ScoreSize;
        // The horizontal slice the full-width strip image covers (strip coordinates), or
        // null when it covers whole pages — a page-per-system render crops the strip to one
        // system, so callers placing the strip need to know which window the image holds
        public ZRect Crop { get; private set; }

        public TEngraver Engrave<TEngraver>(TEngraver engraving, BeatRange beatRange) where TEngraver : IEngraver
        {
            // The shape tree is built at the end of the constructor, so this only trips if
            // construction did not complete.
            if (_rootShapeGroup == null) throw new NullReferenceException(nameof(_rootShapeGroup));

            if (beatRange != null && Options.IsContinuous)
            {
                // The strip is the music's own width after FinishStrip — which also
                // drops the note glyphs' left/top overhang (shape coordinates go
                // negative from the WholeNote glyph's offset). The image crop must not
                // push notes off the strip's left edge.
                Crop = null;
            }
            else if (beatRange != null)
            {
                if (Options.Visualization == EngravingVisualization.SheetMusic)
                    throw new SystemException("Cannot render partial score as sheet music");

                float x0 = Outline.GetPositionOfBeat(beatRange.Minimum, true);
                float x1 = Outline.GetPositionOfBeat(beatRange.Maximum, true);
                // Full score height: the partial strip image crops/scales to the placing
                // window's aspect, so height must match the full page or the image reads
                // squashed vs. the non-partial path.
                Crop = new ZRect(x0, 0, x1 - x0, _engraving.ScoreSize.Height);
            }
            else
            {
                Crop = null;
            }
            _rootShapeGroup.Engrave(engraving, Options, beatRange, null);
            engraving.FinishEngraving();
            return engraving;
        }
        public TEngraver Engrave<TEngraver>(BeatRange beatRange) where TEngraver : LogicBase, IEngraver, new()
        {
            var ret = new TEngraver {Context = Context};
            return Engrave(ret, beatRange);
        }

        // Vertical gap between engraved systems — three staff line heights.
        private float SystemGap => Options.StaffLineHeight * 3;

        public int SystemCount => Outline.MeasureRows.Count;

        // Straight-line position of a beat's head on its system (when the
        // line breaks to the next one mid-way it comes back on the next):
        // page column, x, top and bottom of the staff, and the page's own
        // top/bottom — all engraver-local, so a renderer can move them by its
        // ENTIRE copy TR. The CURSOR uses the lines; the system CROP uses the
        // content rect, whose stave centres sit a stave below/above the line
        // centres (a very spaced piano grand is just over half the system
        // past the row) — cropping to the lines took the grand's top notes
        // off the card. GetSystemStartBeat is where the line lands.
        public SystemPosition GetSystemPositionOfBeat(long beat)
        {
            // (page, row) per line, in order — continuous (line per page) MUST
            // keep page 0: the raster is one page.
            var systems = Systems;
            // The line shown is the last one starting at or before the beat; a beat before the
            // first line uses line 0.
            var at = systems.FindLastIndex(r => r.Item2.Row.BeatNumber <= beat);
            if (at < 0) at = 0;
            var (page, row) = systems[at];

            // The line's own extent: where it compresses the beat is past the
            // line's last glyphs and the cursor must stop AT the bar rather
            // than land on the notes behind it
            var lastSlice = row.Row.MeasureSlices.Last();
            var regionEnd = SongBeatSpans.GetBeatEndNumber(lastSlice);
            // The beat is clamped into the line's own beats, so a later beat pins the cursor at
            // the line's end.
            var positionBeat = Math.Max(row.Row.BeatNumber, Math.Min(beat, regionEnd));
            // At or past the line's last beat x is the full row width, the closing barline, not a
            // beat position.
            var x = page.Position.X + row.Position.X + (positionBeat >= regionEnd ? row.Row.Width : Outline.GetPositionOfBeat(positionBeat));

            var top = page.Position.Y + row.Position.Y;
            var topY  = top + row.Line.Position.Y;
            var botY  = top + row.Line.PositionEnd.Y;
            return new SystemPosition(at, x,
                Math.Min(topY, botY), Math.Max(topY, botY),
                // The page's own top and bottom, so a renderer can move the content
                // rect by its entire copy TR: its y is the row's POSITION (the stave
                // centres sit a stave inside them, a very spaced piano grand just
                // over half a system past the bottom).
                top, top + row.Size.Height);
        }

        // First beat of a system — where its crop (and so the measure at its
        // top) lands, for the renderer's stylus
        public long GetSystemStartBeat(int system)
        {
            var systems = Systems;
            // Out-of-range system indices are clamped to the first or last system instead of
            // throwing.
            return systems[Math.Max(0, Math.Min(system, systems.Count - 1))].row.Row.BeatNumber;
        }

        // (page, row) per line, in order, across every page
        private List<(PageEngraving page, PageRowEngraving row)> _systems;
        /// <summary>
        /// Cached on first use; it must not be read before the constructor finishes paging, or rows
        /// added afterward would be missed.
        /// </summary>
        private List<(PageEngraving page, PageRowEngraving row)> Systems =>
            _systems ?? (_systems = _engraving.Pages
                .SelectMany(p => p.Rows.Select(r => (page: p, row: r))).ToList());

        // The score's pages. A page-specific engraving (PageScores) drives the PDF
        // export; a measure engraving's RowNumber indexes into its page, so each
        // staff engraving is added under the page its measures actually live on
        public int PageCount => _engraving.Pages.Count;

        public TEngraver EngravePage<TEngraver>(TEngraver engraving, int page) where TEngraver : IEngraver
        {
            // The page backgrounds are the root's children, in page order; each holds
            // every staff of its own measure rows (a staff lives on ONE page, since it
            // adds under that page's RowNumber) — so a shape qualifies for this page by
            // belonging to it, not by its own RowNumber (which indexes a page's local
            // row and so repeats across pages; filtering by it duplicated every row of
            // its number from every other page).
            var pages = _rootShapeGroup.Children.Where(g => g.Style == EngravingStyle.Page).ToList();
            if (page < 0 || page >= pages.Count)
                throw new ArgumentOutOfRangeException(nameof(page), page,
                    $"the layout has {pages.Count} pages");
            var target = pages[page];
            _rootShapeGroup.Engrave(engraving, Options, null,
                g => g.Style != EngravingStyle.Page || ReferenceEquals(g, target));
            engraving.FinishEngraving();
            return engraving;
        }

        #endregion

        #region Support methods
        void EngraveStaff(StaffEngraving staffEngraving)
        {
            var staff = staffEngraving.Staff;

            // Staff engravings are recorded sorted by Measure.Position
            // Staff engravings are indexed by position in row for visual ordering
            var measureEngravings = new List<MeasureEngraving>();
            // Indices are taken in ascending order so measures are engraved left to right.
            foreach (var nextMeasureIndex in staffEngraving.MeasureIndices.OrderBy(m => m))
            {
                var nextIdx = (int)nextMeasureIndex;
                // Each measure is engraved only once per staff engraving.
                if (staffEngraving.MeasureEngravings.ContainsKey(nextIdx)) continue;

                var me = staffEngraving.MeasureEngravings[nextIdx] = new MeasureEngraving(this, staffEngraving, staff.Measures[nextIdx], nextIdx);
                // Maps are keyed by score uuid; a later measure with the same uuid replaces the
                // earlier entry.
                _measureMap[me.Measure.GetScoreUuid()] = me;
                foreach (var mark in me.MarkEngravings)
                {
                    _markMap[mark.Mark.GetScoreUuid()] = mark;
                    foreach (var note in mark.Notes)
                    {
                        _noteMap[note.Note.GetScoreUuid()] = note;
                    }
                }
                measureEngravings.Add(me);
            }

            // Finalising waits until every measure of the staff exists, so each can see its
            // neighbours.
            foreach (var me in measureEngravings)
            {
                me.FinalizeEngravings();
            }

        }
        #endregion
    }
}
