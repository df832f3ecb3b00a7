/*
 * Turns a score into RenderTextures by building engraved shapes under a GameObject placed far from
 * the world origin and rendering them with a disabled orthographic camera that is fired by hand.
 * Render, RenderWindow and RenderStrip differ only in the engraving options and optional beat
 * range they hand to RenderCore. For each page, RenderCore engraves it, photographs it, records
 * which noteheads first appear on it, then frees pooled objects. A generation counter bumped by
 * Clear lets a newer render or a destroy stop an older one between pages. The page textures stay
 * owned by this component until Clear releases them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cysharp.Threading.Tasks;
using Lib;
using Pages.Play.Engraving;
using UnityEngine;
using IZ.Core.Contexts;
using Lib.Behaviours;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;


namespace Components.EngravedDocument {

    /// Engraves a score off-screen, page by page, and photographs each page into a RenderTexture.
    public sealed class EngravedDocumentStage : MonoBehaviour {

        /// <summary>
        /// Clear destroys Texture, so a caller must copy it to keep the image past the next render.
        /// </summary>
        public sealed class Page {
            public int Index;
            public RenderTexture Texture;

            /// Shapes issued / actually drawn
            public int Issued;
            public int Drawn;
            /// Bounding box of each notehead, as a fraction of the page texture
            public IReadOnlyDictionary<string, Rect> NoteHeads = new Dictionary<string, Rect>();
        }

        /// <summary>
        /// The stage is placed at StageOrigin. Set the pooled container prefab before rendering.
        /// </summary>
        public static EngravedDocumentStage Create(MusicRenderer containerPrefab) {
            GameObject go = new GameObject("EngravedDocumentStage");
            var doc = go.AddComponent<EngravedDocumentStage>();
            doc.containerPrefab = containerPrefab;
            go.transform.position = StageOrigin;

            return doc;
        }

        public int PageCount { get; private set; }

        /// <summary>
        /// Engraves the whole score with document options, giving one texture per engraved page.
        /// </summary>
        public UniTask<IReadOnlyList<Page>> Render(IZContext context, Score score, Action<Page, int> onPage = null){
            return RenderCore(context, score, Veldetro.Core.Engraving.EngravingOptions.ForDocument(context, score), onPage, null);
        }

        /// <summary>
        /// Uses piano play options limited to measures first through last with one context measure.
        /// Configure runs after these are set, so it can override any of them.
        /// </summary>
        public UniTask<IReadOnlyList<Page>> RenderWindow(IZContext context, Score score, int first, int last, Action<Page, int> onPage = null, System.Action<Veldetro.Core.Engraving.EngravingOptions> configure = null){
            var options = Veldetro.Core.Engraving.EngravingOptions.ForPlay(context, Veldetro.Core.Songs.InstrumentType.Piano, null, 0);
            options.FirstMeasure = first;
            options.LastMeasure = last;
            options.ContextMeasures = 1;
            configure?.Invoke(options);
            return RenderCore(context, score, options, onPage, null);
        }

        /// <summary>
        /// With a range there is exactly one page covering that beat span, and no per-page callback
        /// is made.
        /// </summary>
        public UniTask<IReadOnlyList<Page>> RenderStrip(IZContext context, Score score, Veldetro.Core.Engraving.EngravingOptions options, BeatRange range) {
            return RenderCore(context, score, options, null, range);
        }

        private async UniTask<IReadOnlyList<Page>> RenderCore(IZContext context, Score score, Veldetro.Core.Engraving.EngravingOptions options, Action<Page, int> onPage, BeatRange range = null){
            // Clear bumps the generation. After the yield, a mismatch means another render or
            // Clear started meanwhile, so this call returns the shared page list as it stands.
            Clear();
            int generation = _generation;
            await UniTask.Yield();
            if (generation != _generation) return _pages;

            var layout = new Veldetro.Core.Engraving.ScoreEngraver(context, score, options);

            // The engraver is disposed whether the loop ends normally or throws.
            try{
                BeatRange visible = range;
                // Without an explicit range but with both measure bounds, the span runs from the
                // first measure's start beat to the last measure's end beat. Both come from the
                // first staff of the first part, and the measure numbers are used directly as list
                // indices.
                if(visible==null && options.FirstMeasure.HasValue && options.LastMeasure.HasValue){
                    var staff = score.Parts[0].Staves[0];
                    visible = new BeatRange(staff.Measures[options.FirstMeasure.Value].BeatNumber,
                                            staff.Measures[options.LastMeasure.Value].GetBeatEndNumber());
                }
                // A page width of 4250 gives PixelSize 2125, so 2 units per pixel; a width of 1000
                // is not scaled and gives 1.
                float unitsPerPixel = options.PageSize.Width / PixelSize(options.PageSize.Width);
                if (range != null) PageCount = 1;
                else PageCount = layout.PageCount;
                var photographedNotes = new HashSet<string>();
                                #region layout.PageCount
                // The generation is checked before each page, so a newer render or Clear stops
                // this loop early.
                for (int k = 0; k < PageCount && generation == _generation; k++)
                {
                    // The stage is active only while a page is engraved and photographed, and it
                    // is deactivated before the yield.
                    gameObject.SetActive(true);
                    var stage = this;
                    var captured = new DocumentEngraver(stage, (shape, why) =>
                        ZContexts.Warning(context.Log, "[DOCUMENT] {shape}: {why}", shape, why.Message));
                    // The counter's filter accepts only components whose GameObject is active in
                    // the hierarchy.
                    var count = new StripShapeCounter(captured, e => (e as Component) != null && (e as Component).gameObject.activeInHierarchy);
                    // This makes lines at least one pixel wide for this render. The finally block
                    // resets the static minimum even if engraving throws.
                    EngravedLineRenderer.MinWidth = unitsPerPixel;
                    try {
                        // With no visible span, iteration k engraves page k; otherwise the span
                        // itself is engraved.
                        if(visible == null)
                            layout.EngravePage(count, k);
                        else
                            layout.Engrave(count, visible);
                                        } finally { EngravedLineRenderer.MinWidth = default; }

                    // Rebuilds TextMeshPro meshes now so the camera render below sees current
                    // glyphs.
                    foreach (var text in GetComponentsInChildren<TMPro.TMP_Text>())
                        text.ForceMeshUpdate(false, false);

                    // Only the first captured page is photographed. If nothing was captured, no
                    // Page is added and onPage is not called for this k.
                    if(captured.Pages.Count > 0){
                        var (render, size) = captured.Pages[0];
                        // Shot is the area that notehead percentages refer to: the full page, or
                        // the crop's horizontal span at full height.
                        var shot = layout.Crop == null ? new IZ.Core.Utils.Drawing.ZRect(0, 0, size.Width, size.Height)
                        : new IZ.Core.Utils.Drawing.ZRect(layout.Crop.X, 0, layout.Crop.Width, size.Height);
                        // Texture height uses the width's scale factor, so a 4250 by 5500 page
                        // becomes 2125 by 2750. Noteheads already recorded on an earlier page are
                        // skipped. The rest are turned from a percentage of shot into a 0 to 1
                        // fraction by dividing by 100.
                        var page = new Page {
                            Index = k,
                                Texture = Photograph(render.GetComponent<RectTransform>(), PixelSize(layout.Crop?.Width ?? size.Width),
                                PixelSize(layout.Crop?.Width ?? size.Width, size.Height), layout.Crop),
                            Issued = count.Issued,
                            Drawn = count.Drawn,
                            NoteHeads = layout.GetNoteHeadRects()
                                        .Where(p => !photographedNotes.Contains(p.Key))
                                        .ToDictionary(p => p.Key, p => {var h = Veldetro.Core.Engraving.ScoreEngraver.CoverHighlightPercent(p.Value, shot, size.Height, 0); return new UnityEngine.Rect(h.X / 100, h.Y / 100, h.Width / 100, h.Height / 100);})
                        };
                        // Marks these noteheads so later pages do not repeat them.
                        foreach (var id in page.NoteHeads.Keys) photographedNotes.Add(id);
                        _pages.Add(page);
                        onPage?.Invoke(page, PageCount);
                    }

                    // Pools are freed after each photograph, and the yield spreads the pages
                    // across frames.
                    this.FreeAllPools();
                    gameObject.SetActive(false);
                    await UniTask.Yield();
                }
                #endregion

                      } finally { layout?.Dispose(); }
            return _pages;
        }
        private static readonly Vector3 StageOrigin = new Vector3(100000, 0, 0);

        /// <summary>
        /// Caps the texture width in pixels; PixelSize scales wider pages down to it.
        /// </summary>
        public const int MaxPageWidth=2125;

        /// <summary>
        /// Bumping the generation first makes a running render stop at its next check. Page objects
        /// already handed out keep references to destroyed textures.
        /// </summary>
        public void Clear() {
            _generation++;
            PageCount = 0;

            foreach (var page in _pages)
                if (page.Texture != null) { page.Texture.Release(); Destroy(page.Texture); }
            _pages.Clear();
            this.FreeAllPools();
        }

        static int PixelSize(float width, float? height=null) {
            // The factor is min(1, MaxPageWidth / width), with width floored at 1 to avoid
            // division by zero.
            var scale = Math.Min(1f,MaxPageWidth/Math.Max(1f,width));
            // Height, when given, is scaled by the width's factor, and the result is never below
            // 1.
            return Math.Max(1, (int)Math.Round((height ?? width) * scale));
        }

        private readonly List<Page> _pages = new List<Page>();
        private int _generation;

        /// <summary>
        /// Page screenshot taken itself:
        /// </summary>
        RenderTexture Photograph(RectTransform  page, int width, int height, IZ.Core.Utils.Drawing.ZRect crop = null) {
            // These are the world corners of the page rect. A crop narrows them to its horizontal
            // span, with crop X measured from the rect's left edge.
            Rect bounds = page.rect;
            Vector3 corner = page.TransformPoint(new Vector3(bounds.xMin, bounds.yMin, 0));
            Vector3 opposite = page.TransformPoint(new Vector3(bounds.xMax, bounds.yMax, 0));

            if (crop != null) {
                corner = page.TransformPoint(new Vector3(bounds.xMin + crop.X, bounds.yMin, 0));
                opposite = page.TransformPoint(new Vector3(bounds.xMin + crop.X + crop.Width, bounds.yMax, 0));
            }
            // This allocates a texture with a 24-bit depth buffer before rendering into it.
            var texture = new RenderTexture(Math.Max(1,width), Math.Max(1,height),24,RenderTextureFormat.ARGB32);
            texture.name = page.name;
            texture.Create();

            Camera camera = EnsureCamera();
            camera.targetTexture = texture;
            camera.aspect = (float)texture.width / texture.height;
            // Half the world height makes the page fill the texture vertically, and the width
            // follows from the aspect.
            camera.orthographicSize = Math.Abs(opposite.y - corner.y) / 2;
            // Centers the camera on the page, 100 units back on z, so the page lies inside the
            // near and far clip planes.
            camera.transform.position = new Vector3((corner.x + opposite.x) / 2, (corner.y + opposite.y) /2, corner.z - 100);
            camera.Render();
            // Clears the target so the texture is not left bound to the camera.
            camera.targetTexture = null;
            return texture;
        }

        /// <summary>
        /// The camera is created once as a disabled child, so it renders only on explicit Render
        /// calls, against a white background.
        /// </summary>
        Camera EnsureCamera() {
            if (_camera != null) return _camera;
            var go = new GameObject("EngravedDocumentCamera");
            go.transform.SetParent(transform, true);
            _camera = go.AddComponent<Camera>();
            _camera.enabled = false;
            _camera.orthographic = true;
            _camera.clearFlags = CameraClearFlags.SolidColor;
            _camera.backgroundColor = Color.white;
            _camera.nearClipPlane = 0.01f;
            _camera.farClipPlane = 1000;
            return _camera;
        }
        /// <summary>
        /// Copies the GPU texture into a readable Texture2D through RenderTexture.active and
        /// restores the previous active texture. It then creates any missing directory and writes
        /// the PNG.
        /// </summary>
        public static void SavePng(RenderTexture texture, string path) {
            var prior = RenderTexture.active;
            RenderTexture.active = texture;
            var image = new Texture2D(texture.width,texture.height, TextureFormat.RGBA32 , false);
            image.ReadPixels(new Rect(0,0,texture.width,texture.height),0,0);
            image.Apply();
            RenderTexture.active = prior;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, image.EncodeToPNG());
            Destroy(image);
        }

        private Camera _camera;

        [Lib.Utils.PooledPrefab]
        public MusicRenderer containerPrefab;
        public IReadOnlyList<Page> Pages => _pages;

        /// <summary>
        /// Destroying the stage releases its textures and stops a running render at its next
        /// generation check.
        /// </summary>
        private void OnDestroy() => Clear();
    }
}
