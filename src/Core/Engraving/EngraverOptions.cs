using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving
{
    /// <summary>
    /// A bag of per-shape drawing inputs. WorldPosition is derived from the other values and has no
    /// setter.
    /// </summary>
    public class EngraverOptions : IConstrainedBeatSpan
    {
        public object? Container { get; set; }
        public string? ShapeId { get; set; }
        public EngravingStyle? Style { get; set; }
        public GradedObject? Grade { get; set; }
        public ZPoint LocalPosition { get; set; }
        public ZPoint WorldOffset { get; set; }
        /// <summary>
        /// Example: a LocalPosition of (2,3) with a WorldOffset of (10,0) gives (12,3).
        /// </summary>
        public ZPoint WorldPosition => new ZPoint(LocalPosition.X + WorldOffset.X, LocalPosition.Y + WorldOffset.Y);
        public ZSize? Size { get; set; }
        public long BeatDuration { get; set; }
        public long BeatNumber { get; set; }
        public float Scale { get; set; }
        public float FontSize { get; set; }
        public EngravingFontFace FontFace { get; set; }
        public string? Link { get; set; }
        public FontMetrics? FontMetrics { get; set; }

        /// <summary>Optional warp factor applied on top of <see cref="Scale"/> in
        /// <see cref="MilliBeatScale"/>. 0 (unset) ⇒ treated as 1.</summary>
        public float TimeScale { get; set; }

        /// <summary>The effective per-milli-beat scale: <see cref="Scale"/> times <see cref="TimeScale"/>
        /// when a time scale is set, otherwise <see cref="Scale"/> alone.</summary>
        public float MilliBeatScale => TimeScale > float.Epsilon ? Scale * TimeScale : Scale;

        public GlyphName? Glyph { get; set; }
        public bool FlipX { get; set; }
        public bool FlipY { get; set; }
        public IEngraved? Engraved { get; set; }
        /// <summary>
        /// Defaults to true, so an onset is constrained unless a caller turns it off.
        /// </summary>
        public bool ConstrainOnset { get; set; } = true;
    }
}
