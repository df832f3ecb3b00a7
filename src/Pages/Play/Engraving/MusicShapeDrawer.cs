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
            parent.SpawnPooledObject<MusicRenderer>(uuid, c => c.Engrave(style, pos, size, range, grade));

        public static GlyphRenderer Glyph(EngraverOptions opts, GlyphName glyphName) =>
            Parent(opts).SpawnPooledObject<GlyphRenderer>(opts.ShapeId, g => g.Engrave(opts, glyphName));

        public static EngravedLineRenderer Line(EngraverOptions opts) =>
            Parent(opts).SpawnPooledObject<EngravedLineRenderer>(opts.ShapeId, l => l.Engrave(opts));

        public static EngravedPathRenderer Path(EngraverOptions opts, ZPath path) =>
            Parent(opts).SpawnPooledObject<EngravedPathRenderer>(opts.ShapeId, p => p.Engrave(opts, path));

        public static EngravedTextRenderer Text(EngraverOptions opts, string text) =>
            Parent(opts).SpawnPooledObject<EngravedTextRenderer>(opts.ShapeId, t => t.Engrave(opts, text));

        private static MusicRenderer Parent(EngraverOptions opts) =>
            opts.Container as MusicRenderer
            ?? throw new InvalidOperationException("shape " + opts.ShapeId + " has no container to draw in");
    }
}
