/*
 * Holds the settings one engraving pass reads: visualization, flags, part, instrument and voice
 * filters, measure range and spacing, plus dimensions derived from Scale. Static presets build the
 * usual combinations: ForDocument for printed sheets, ForSightReading and ForPlay built on it or
 * alongside it, and ForContinuousPlay adjusting ForPlay's result, so a change to an earlier preset
 * flows into the later ones. Every glyph, staff and padding size is computed on read from Scale,
 * so changing Scale after construction rescales all of them. Font metrics are cached per instance
 * and loaded from FontData or the app's asset storage on first request.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.Seeds.Exercises;

namespace Veldetro.Core.Engraving
{
    [ApiDocs("Choices for how the music is rendered")]
    public class EngravingOptions : TransientObject
    {
        public const EngravingFlags PdfFlags = EngravingFlags.Watermark;
        public const float MinimumViewportWidth = 2000f;
        public const short LinesAboveBelowMeasure = 2;
        public const short SemitonesAboveBelowMeasure = 7;

        /// <summary>
        /// The base receives null; the presets set Context afterwards, and GetFontMetrics
        /// dereferences it whenever FontData lacks the requested font.
        /// </summary>
        public EngravingOptions() : base(null)
        {
        }

        // viewport rendering

        [ApiDocs("What kind of engraving to render")]
        public EngravingVisualization Visualization { get; set; } = EngravingVisualization.InfiniteScroll;
        
        public EngravingFlags Flags { get; set; }
        public bool Debug => Flags.HasFlag(EngravingFlags.Debug);
        public bool Trim => Flags.HasFlag(EngravingFlags.Trim);
        internal bool HideHarmonyAnnotations { get; set; }
        public PageSize PageType { get; set; }
        
        [ApiDocs("General scaling factor")]
        public float Scale { get; set; } = 1;

        [ApiDocs("Which score parts to include (by zero-index); empty array includes all")]
        public List<string> IncludedParts { get; set; } = new ();
        /// <summary>
        /// An empty IncludedParts lets every part through; otherwise the id must appear in the list
        /// exactly.
        /// </summary>
        internal bool IncludesPart(string id) => !IncludedParts.Any() || IncludedParts.Contains(id);

        public List<InstrumentType> IncludedInstruments { get; set; } = new ();

        public List<ushort> Voices { get; set; } = new ();

        public uint? StaffIdx { get; set; }

        // machine state requirements
        
        [NotMapped]
        public long BeatStart { get; set; } = 0;
        
        [NotMapped]
        public int? FirstMeasure { get; set; } = null;

        [NotMapped]
        public int? LastMeasure { get; set; } = null;

        [NotMapped]
        public int ContextMeasures { get; set; } = 0;
        /// <summary>
        /// Widens the requested range by ContextMeasures on the left, clamped at zero: FirstMeasure
        /// 5 with ContextMeasures 2 gives 3, and a null FirstMeasure gives max(0, -2) = 0.
        /// </summary>
        internal int ConstructionFirst => Math.Max(0, (FirstMeasure ?? 0) - ContextMeasures);
        /// <summary>
        /// count is the score's measure count; with count 10, a null LastMeasure and
        /// ContextMeasures 2 the result is min(9, 11) = 9, while LastMeasure 4 gives 6.
        /// </summary>
        internal int ConstructionLast(int count) => Math.Min(count - 1, (LastMeasure ?? (count-1)) + ContextMeasures);
        
        
        
        /*
         * 
         * Page Layout Options
         */
        
        [NotMapped]
        public float NoteSpacing { get; set; } = 20;
        
        [NotMapped]
        public float MeasurePadding { get; set; } = 40;
        
        internal float? CaptureTimeScale { get; set; } = null;

        internal Func<int, int, IReadOnlyList<ScorePartSpan>> CaptureSpans { get; set; } = null;

        [NotMapped]
        public IReadOnlyDictionary<string, byte[]> FontData { get; set; }
        
        public static EngravingOptions ForDocument(IZContext context, Score score = null)
        {
            // Sheet music on Letter paper at scale 1; harmony annotations are hidden only when a
            // score is given and NoteReadingSeed.IsStageScore accepts its id.
            return new EngravingOptions()
            {
                Context = context,
                Visualization = EngravingVisualization.SheetMusic,
                PageType = Veldetro.Core.Engraving.PageSize.Letter,
                Scale = 1,
                HideHarmonyAnnotations = score != null && NoteReadingSeed.IsStageScore(score.Id),
            };
        }

        public static EngravingOptions ForSightReading(IZContext context, ScorePart part)
        {
            // Starts from the document preset so the harmony-annotation rule carries over, then
            // switches to scrolling, sets Trim so PageMargins becomes zero, and keeps only this
            // part.
            var options = ForDocument(context, part.Score);
            options.Visualization = EngravingVisualization.InfiniteScroll;
            options.Flags |= EngravingFlags.Trim | EngravingFlags.HideSections;
            options.IncludedParts = new List<string> { part.Id };
            return options;
        }

        public static EngravingOptions ForPlay(IZContext context, InstrumentType instrument, List<ushort> voices, long beatStart)
        {
            // Filters to a single instrument and uses wide note spacing with no measure padding; a
            // null voices list is replaced by an empty one.
            return new EngravingOptions()
            {
                Context = context,
                Visualization = EngravingVisualization.InfiniteScroll,
                Flags = EngravingFlags.HideSections | EngravingFlags.HideLyrics,
                IncludedInstruments = new List<InstrumentType>()
                {
                    instrument
                },
                Voices = voices ?? new List<ushort>(),
                BeatStart = beatStart,
                NoteSpacing = 100,
                MeasurePadding = 0,
            };
        }

        public static EngravingOptions ForContinuousPlay(
            IZContext context,
            InstrumentType instrument,
            List<ushort> voices,
            long beatStart,
            float viewportWidth)
        {
            // Keeps the play filters and beat start, then renders as sheet music with continuous
            // systems; the viewport width is raised to at least MinimumViewportWidth, so 1280
            // becomes 2000.
            var options = ForPlay(context, instrument, voices, beatStart);
            options.Visualization = EngravingVisualization.SheetMusic;
            options.Flags |= EngravingFlags.ContinuousSystems;
            options.ViewportWidth = Math.Max(MinimumViewportWidth, viewportWidth);
            // Restores the defaults of 20 and 40 that ForPlay replaced with 100 and 0, by reading
            // them from a fresh instance.
            options.NoteSpacing = new EngravingOptions().NoteSpacing;
            options.MeasurePadding = new EngravingOptions().MeasurePadding;
            return options;
        }

        /// <summary>
        /// Width of the viewport that hosts a continuous engraving.
        /// </summary>
        [NotMapped]
        public float? ViewportWidth { get; set; }

        public bool IsContinuous => Flags.HasFlag(EngravingFlags.ContinuousSystems);

        /// <summary>
        /// Whether the target page has a finite width that can carry forced line
        /// breaks. Horizontal and falling views deliberately ignore that hint and
        /// continue to receive one scrolling system at their natural width.
        /// </summary>
        public bool HasLineBreaks => Visualization == EngravingVisualization.SheetMusic;

        /// <summary>
        /// Copies settings by reference: IncludedParts, IncludedInstruments, Voices and FontData
        /// are the same objects as in the source, so mutating one of those lists affects both
        /// instances. The clone starts with its own empty font-metrics cache.
        /// </summary>
        public EngravingOptions Clone()
        {
            return new EngravingOptions()
            {
                HideHarmonyAnnotations = HideHarmonyAnnotations,
                Context = Context,
                Visualization = Visualization,
                Scale = Scale,
                Flags = Flags,
                PageType = PageType,
                IncludedInstruments = IncludedInstruments,
                IncludedParts = IncludedParts,
                BeatStart = BeatStart,
                NoteSpacing = NoteSpacing,
                MeasurePadding = MeasurePadding,
                StaffIdx = StaffIdx,
                Voices = Voices,
                FirstMeasure = FirstMeasure,
                LastMeasure = LastMeasure,
                ContextMeasures = ContextMeasures,
                CaptureTimeScale = CaptureTimeScale,
                CaptureSpans = CaptureSpans,
                FontData = FontData,
                ViewportWidth = ViewportWidth,
            };
        }

        /// <summary>
        /// Returns a factor of at least 1 that grows when the shortest timed note is shorter than
        /// divisions / 4. With divisions 480 the threshold is 120: a shortest duration of 60 gives
        /// 2, while 240 gives 0.5, which is clamped to 1. No notes at all, or only zero-length
        /// ones, give 1.
        /// </summary>
        internal static float ComputeTimeScale(long divisions, params Mark[] marks)
        {
            var allNotes = marks.SelectMany(ma => ma.Notes).ToList();
            if (!allNotes.Any()) return 1;

            // Zero-length notes such as grace notes take no time, so they are left out of the comparison.
            var timed = allNotes.Where(n => n.BeatDuration > 0).ToList();
            if (!timed.Any()) return 1;
            var shortest = timed.Min(n => n.BeatDuration);
            var eighths = divisions / 4f;
            var scale = Math.Max(1, eighths / shortest);

            ZContexts.Debug(ZEnv.Log, "[SCALE] {scale} = {eight} / {dur}", scale, eighths, shortest);

            return scale;
        }

        /// <summary>
        /// Zero when Trim is set, otherwise two note-glyph widths, which is 200 at scale 1.
        /// </summary>
        [ApiDocs("How much to pad the side of the screen")]
        public float PageMargins => Trim ? 0 : GlyphNoteSize.Width * 2;

        /// <summary>
        /// Width = screen size, height = page size
        /// </summary>
        [ApiDocs("When present, the music is rendered as sheets; otherwise it side-scrolls")]
        public ZSize PageSize => ViewportWidth.HasValue
            ? new ZSize(ViewportWidth.Value, PageType.ToEngravingSize(Scale).Height)
            : PageType.ToEngravingSize(Scale);

        /// <summary>
        /// At scale 1 a note glyph is 100 by 75, so this space is 225, the staff lines span 75 * 4
        /// + 9 * 5 = 345, and MeasureHeight is 345 + 2 * 225 = 795.
        /// </summary>
        public float MeasureHeightAboveBelow => GlyphNoteSize.Height * 3;
        public float StaffLineHeight => GlyphNoteSize.Height;
        public float StavesHeight => StaffLineHeight * 4 + (StaffLineThickness * 5);

        public float StaffLineThickness => 9 * Scale;
        public float StemLineThickness => 8 * Scale;
        public float MeasureHeight => StavesHeight + MeasureHeightAboveBelow * 2;
        public float AccidentalPadding => 6 * Scale;

        public float RowIndent => Scale * 155;
        public float FirstRowIndent => RowIndent;

        /// <summary>
        /// Base size from which the margins, staff line height and the space above and below a
        /// measure are derived.
        /// </summary>
        internal ZSize GlyphNoteSize => new ZSize(Scale * 100, Scale * 75);
        internal ZSize GlyphAccidentalSize => GlyphNames.GetZSize(GlyphName.AccidentalFlat, Scale);
        internal ZSize GlyphNumberSize => GlyphNames.GetZSize(GlyphName.Number0, Scale);

        public float AnnotationPad => 30 * Scale;
        internal float BracketHeight => 50 * Scale;
        internal float DynamicsHeight => 100 * Scale;
        internal float DynamicsOverlap => 20 * Scale;
        internal float WordsFontSize => 100 * Scale;

        internal float HeaderFontSize => 200 * Scale;

        internal float TupletHeight => 80 * Scale;
        internal float PedalLineHeight => 60 * Scale;

        /// <summary>
        /// Returns a fixed per-glyph offset multiplied by Scale: the flat uses 55, every other
        /// glyph 68.
        /// </summary>
        internal float GetGlyphAccidentalCenter(GlyphName name)
        {
            var center = 68f;
            if (name == GlyphName.AccidentalFlat)
            {
                center = 55;
            }

            return center * Scale;
        }

        internal float KeyClefPad => Scale * 40;

        private readonly ConcurrentDictionary<string, FontMetrics> _fontMetrics = new();
        internal string ThemeName { get; set; } = "default";

        /// <summary>
        /// Caches by font name for the instance's lifetime; bytes in FontData take precedence over
        /// the asset file fonts/&lt;name&gt;.ttf. ConcurrentDictionary.GetOrAdd may run the loader
        /// more than once under concurrent calls, but only one result is stored.
        /// </summary>
        internal FontMetrics GetFontMetrics(EngravingFontFace ff)
        {
            return _fontMetrics.GetOrAdd(ff.GetFontName(), fn =>
            {
                if (FontData != null && FontData.TryGetValue(fn, out var bytes))
                {
                    return new FontMetrics(fn, bytes);
                }

                var assetFile = Path.Combine("fonts", fn + ".ttf");
                var data = Context.App.Storage.Assets.GetMusicThemeFileContents(assetFile);

                return new FontMetrics(fn, data);
            });
        }
    }
}
