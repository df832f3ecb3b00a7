using System;
using System.Collections.Generic;
using Pages.Play.Engraving;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Time;
using UnityEngine;

namespace Components.EngravedDocument
{
    /// <summary>
    /// IEngraver sink that draws every shape through MusicShapeDrawer, under its
    /// MusicRenderer container (or the stage). Page containers are collected in
    /// <see cref="Pages"/>. The caller owns the drawn objects and destroys them.
    /// </summary>
    public sealed class DocumentEngraver : IEngraver
    {
        /// <summary>
        /// Only containers with the Page style are collected, each with its engraved size.
        /// </summary>
        public List<(MusicRenderer page, ZSize size)> Pages { get; } = new();

        // A container uuid can recur within one pass; the second and later
        // occurrences are reported and drawn under a disambiguated uuid.
        private readonly Dictionary<string, int> _ids = new(StringComparer.Ordinal);

        private readonly MonoBehaviour _stage;
        private readonly Action<string, Exception> _warn;

        public DocumentEngraver(MonoBehaviour stage, Action<string, Exception> warn)
        {
            _stage = stage;
            _warn = warn;
        }

        public void Prepare(bool debug) { }

        public IEngravedContainer EngraveContainer(EngravingStyle style, string uuid,
            ZPoint pos, ZSize size, IConstrainedBeatSpan range, IEngravedContainer existing,
            IEngravedContainer parentContainer, GradedObject grade)
        {
            // Parents that are not MusicRenderer, including null, fall back to the stage.
            var parent = parentContainer as MusicRenderer ?? _stage;

            var occurrence = _ids.TryGetValue(uuid, out var n) ? n : 0;
            _ids[uuid] = occurrence + 1;
            if (occurrence > 0)
                _warn(uuid, new InvalidOperationException(
                    $"container id {uuid} repeated in one pass (E41); drawn as {uuid}~{occurrence}"));
            // For example the third container with uuid "a" is drawn as "a~2". The count is never
            // reset, so reuse of one engraver across passes also renames.
            uuid = occurrence == 0 ? uuid : uuid + "~" + occurrence;

            var container = MusicShapeDrawer.Container(parent, style, uuid, pos, size, range, grade);
            if (style == EngravingStyle.Page) Pages.Add((container, size));
            return container;
        }

        // A shape that fails to draw is dropped and reported; the rest of the page
        // still engraves.
        public IEngravedGlyph EngraveGlyph(EngraverOptions opts, GlyphName glyphName) =>
            Draw(opts, () => MusicShapeDrawer.Glyph(opts, glyphName));

        public IEngravedLine EngraveLine(EngraverOptions opts) =>
            Draw(opts, () => MusicShapeDrawer.Line(opts));

        public IEngravedPath EngravePath(EngraverOptions opts, ZPath path) =>
            Draw(opts, () => MusicShapeDrawer.Path(opts, path));

        public IEngravedText EngraveText(EngraverOptions opts, string text) =>
            Draw(opts, () => MusicShapeDrawer.Text(opts, text));

        /// <summary>
        /// Draw failures yield null, so callers must accept a missing shape.
        /// </summary>
        private T Draw<T>(EngraverOptions opts, Func<T> draw) where T : class
        {
            try { return draw(); }
            catch (Exception ex) { _warn(opts.ShapeId, ex); return null; }
        }

        public void CloseContainer(IEngravedContainer container, bool done)
        {
        }

        public void FinishEngraving()
        {
        }

        public void Dispose()
        {
            // The caller owns the parent object and destroys it wholesale.
        }
    }
}
