using System;
using IZ.Core.Utils.Drawing;
using Lib.Behaviours;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Time;
using UnityEngine;

namespace Pages.Play.Engraving
{
    /// <summary>
    /// Draws engraved shapes as pooled renderers: containers under the behaviour given, shapes under
    /// the container their options name.
    /// </summary>
    public static class MusicShapeDrawer
    {
        public static MusicRenderer Container(MonoBehaviour parent, EngravingStyle style, string uuid,
            ZPoint pos, ZSize size, IConstrainedBeatSpan range, GradedObject grade) =>
            parent.SpawnPooledObject<MusicRenderer>(uuid).Engrave(style, pos, size, range, grade);

        public static GlyphRenderer Glyph(EngraverOptions opts, GlyphName glyphName) =>
            Parent(opts).SpawnPooledObject<GlyphRenderer>(Id(opts, glyphName)).Engrave(opts, glyphName);

        public static EngravedLineRenderer Line(EngraverOptions opts) =>
            Parent(opts).SpawnPooledObject<EngravedLineRenderer>(Id(opts, "line")).Engrave(opts);

        public static EngravedPathRenderer Path(EngraverOptions opts, ZPath path) =>
            Parent(opts).SpawnPooledObject<EngravedPathRenderer>(Id(opts, "path")).Engrave(opts, path);

        public static EngravedTextRenderer Text(EngraverOptions opts, string text) =>
            Parent(opts).SpawnPooledObject<EngravedTextRenderer>(Id(opts, text)).Engrave(opts, text);

        /// <summary>
        /// A shape the engraver names keeps its name; any other is named by what it draws and
        /// where, so drawing a container again redraws its shapes rather than piling new ones on
        /// (the pool hands a named shape back as it is, so every shape is engraved after the spawn).
        /// </summary>
        private static string Id(EngraverOptions opts, object what) =>
            opts.ShapeId ?? $"{opts.Style}:{what}@{opts.LocalPosition.X:0.##},{opts.LocalPosition.Y:0.##}";

        private static MusicRenderer Parent(EngraverOptions opts) =>
            opts.Container as MusicRenderer
            ?? throw new InvalidOperationException("shape " + opts.ShapeId + " has no container to draw in");
    }
}
