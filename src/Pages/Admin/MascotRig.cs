using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using Veldetro.Core.Mascot;
using UnityEngine;
using UnityEngine.Rendering;

namespace Pages.Admin
{
    /// <summary>
    /// The real rig, loaded from the game's own asset, and put through the
    /// same mesh generation Spine's renderers use.
    ///
    /// Not a port. Spine's own runtime computes the transforms, the clipping,
    /// the atlas UVs and the vertex colours.
    ///
    /// An asset that will not load is worth no exception: <see cref="Create"/>
    /// answers null and says why.
    /// </summary>
    public sealed class MascotRig : IDisposable
    {
        /// <summary>
        /// Loaded through Resources, so the asset must sit under a Resources folder at this path,
        /// without extension.
        /// </summary>
        public const string DataResource = "mascot/rig/skeleton.skel_SkeletonData";

        /// <summary>
        /// The asset, held once for the application's life. A SkeletonDataAsset
        /// only builds its SkeletonData the first time it is asked for, so
        /// asking here is loading, and asking again is not.
        /// </summary>
        private static SkeletonDataAsset _asset;

        private readonly Spine.SkeletonData _data;
        private readonly Material _material;
        private readonly Skeleton _skeleton;
        private readonly MeshGenerator _generator = new MeshGenerator();
        private readonly SkeletonRendererInstruction _instruction = new SkeletonRendererInstruction();
        private readonly CommandBuffer _commands = new CommandBuffer { name = "Mascot" };
        private Mesh _mesh;
        /// <summary>
        /// Scratch space for world vertices, grown in place when an attachment needs more; never
        /// shrunk, so later frames reuse it.
        /// </summary>
        private float[] _vertices = new float[256];
        /// <summary>
        /// Slots or attachments at or below this alpha count as hidden and stay out of the measured
        /// box.
        /// </summary>
        private const float VisibleAlpha = 0.01f;

        /// <summary>
        /// The box around every frame the catalog's animations could draw on
        /// the current skin. This is the box the mascot is laid out in. Kept
        /// apart from <see cref="Bounds"/>, which follows the slots each
        /// frame.
        /// </summary>
        public MascotBox Measured { get; private set; } = new MascotBox { X = -1, Y = 0, W = 2, H = 2 };

        /// <summary>
        /// Slot indices the applied skin filled; only these take part in Bounds, so setup-pose
        /// slots never widen the box.
        /// </summary>
        private readonly HashSet<int> _partSlots = new HashSet<int>();

        private MascotRig(Spine.SkeletonData data, Material material)
        {
            _data = data;
            _material = material;
            _skeleton = new Skeleton(data);
            // Premultiplied vertex colours must match the atlas material, and zero z spacing keeps
            // every vertex on one plane for the orthographic draw.
            _generator.settings = new MeshGenerator.Settings
            {
                useClipping = true,
                zSpacing = 0,
                pmaVertexColors = true,
                tintBlack = false,
                calculateTangents = false,
                addNormals = false,
                immutableTriangles = false
            };
        }

        /// <summary>
        /// Makes sure we have something to draw with. Nothing at all on
        /// failure: a message instead, because this screen explains and never
        /// raises.
        /// </summary>
        public static MascotRig Create(out string failure)
        {
            failure = null;
            // The asset is cached statically, so a failed load is retried on the next Create while
            // a successful one is reused.
            if (_asset == null)
                _asset = Resources.Load<SkeletonDataAsset>(DataResource);
            if (_asset == null)
            {
                failure = "rig asset missing: " + DataResource;
                return null;
            }
            // Passing true keeps a load failure quiet here; a null result is reported as a message
            // below.
            var data = _asset.GetSkeletonData(true);
            // Only the first atlas's material is used; the single-submesh draw assumes the rig
            // packs into one atlas.
            var material = _asset.atlasAssets != null && _asset.atlasAssets.Length > 0
                ? _asset.atlasAssets[0].PrimaryMaterial
                : null;
            if (data == null || material == null)
            {
                failure = "rig asset did not load";
                return null;
            }
            return new MascotRig(data, material);
        }

        /// <summary>
        /// The rig and the catalog, compared. A rig that lacks a skin the
        /// catalog describes cannot be applied, and its choices alone would
        /// let that pass silently. Names everything it finds so one run shows
        /// it all.
        /// </summary>
        public List<string> Verify(MascotCatalog catalog)
        {
            var problems = new List<string>();
            foreach (var skin in catalog.Skins)
            {
                if (_data.FindSkin(skin.Id) == null)
                    problems.Add("rig has no skin " + skin.Id);
            }
            foreach (var skin in _data.Skins)
            {
                // The rig's default skin is never listed in the catalog, so it is not reported as
                // missing there.
                if (skin.Name == "default") continue;
                if (catalog.Skin(skin.Name) == null)
                    problems.Add("catalog has no skin " + skin.Name);
            }
            foreach (var animation in catalog.Animations)
            {
                var found = _data.FindAnimation(animation.Id);
                if (found == null)
                {
                    problems.Add("rig has no animation " + animation.Id);
                    continue;
                }
                // Durations are compared with a small tolerance, so float rounding between rig and
                // catalog is not reported as drift.
                if (Math.Abs(found.Duration - animation.Duration) > 0.0001)
                    problems.Add("duration drift " + animation.Id);
            }
            foreach (var animation in _data.Animations)
            {
                if (catalog.Animation(animation.Name) == null)
                    problems.Add("catalog has no animation " + animation.Name);
            }
            return problems;
        }

        /// <summary>
        /// Builds the skin a config asks for, tints it, and measures the rig
        /// across every frame that could be drawn. Returns anything it could
        /// not use: the screen reports it, because this is where a config
        /// meets something real.
        /// </summary>
        public List<string> Apply(MascotCatalog catalog, MascotConfig config)
        {
            var problems = new List<string>();
            // A fresh skin on every Apply, so parts from an earlier config never linger.
            var skin = new Skin("chordzy-mascot");
            foreach (var slot in catalog.Slots)
            {
                var choice = config.SkinFor(slot.Id);
                // An empty choice or "None" leaves the slot unfilled rather than reporting a
                // missing skin.
                if (string.IsNullOrEmpty(choice) || choice == "None") continue;
                var part = _data.FindSkin(choice);
                if (part == null)
                    problems.Add("rig has no skin " + choice);
                else
                    skin.AddSkin(part);
            }
            var primary = Paint(config.Primary);
            var secondary = Paint(config.Secondary);
            // Copied before any are replaced: a Skin's enumerator throws if
            // SetAttachment runs while it is being walked.
            foreach (var entry in new List<Skin.SkinEntry>(skin.Attachments))
            {
                Attachment tinted = null;
                if (entry.Attachment is MeshAttachment mesh)
                    tinted = Tint(mesh, mesh.Path, primary, secondary);
                else if (entry.Attachment is RegionAttachment region)
                    tinted = Tint(region, region.Path, primary, secondary);
                // Attachments whose path names neither Primary nor Secondary come back null and
                // keep the rig's own colour.
                if (tinted != null) skin.SetAttachment(entry.SlotIndex, entry.Name, tinted);
            }
            // Rebuilt after tinting so the set matches the skin about to be shown.
            _partSlots.Clear();
            foreach (var entry in skin.Attachments)
                _partSlots.Add(entry.SlotIndex);
            _skeleton.SetSkin(skin);
            // Slots must be reset after SetSkin, or attachments from the previous skin stay
            // visible.
            _skeleton.SetSlotsToSetupPose();
            // The slots the skin does not fill keep setup pose, and the
            // measurement measures only the slots it filled: these show through
            // behind skins that leave holes in the mesh, the eye sockets and
            // the mouth under the face, and none of them may decide where the
            // mascot's canvas sits.
            Measured = Measure(catalog);
            return problems;
        }

        /// <summary>
        /// One frame of one animation on the current skin. The time is
        /// whatever the animation holds at that frame: asking for a multiple
        /// of the duration lands on the first frame on a looping one, which
        /// is how Spine's own player loops.
        /// </summary>
        public void Pose(string animationId, double time, bool loop)
        {
            // Setup pose first, so keys the animation does not touch cannot carry over from the
            // last pose.
            _skeleton.SetToSetupPose();
            var animation = string.IsNullOrEmpty(animationId) ? null : _data.FindAnimation(animationId);
            // An empty or unknown id leaves the skeleton in setup pose rather than failing.
            animation?.Apply(_skeleton, 0, (float) time, loop, null, 1f, MixBlend.Setup, MixDirection.In);
            _skeleton.UpdateWorldTransform();
        }

        /// <summary>
        /// Draws the current pose into <paramref name="target"/>, filling it
        /// edge to edge from <paramref name="view"/>.
        /// </summary>
        public void Draw(RenderTexture target, MascotBox view)
        {
            // The mesh is made lazily and marked dynamic, since it is rewritten on every draw.
            if (_mesh == null)
            {
                _mesh = new Mesh { name = "MascotRig" };
                _mesh.MarkDynamic();
            }
            // Spine's own meshes, toggles and clipping, rather than a second
            // copy of them in our code.
            MeshGenerator.GenerateSingleSubmeshInstruction(_instruction, _skeleton, _material);
            _generator.Begin();
            _generator.BuildMesh(_instruction, true);
            _generator.FillVertexData(_mesh);
            _generator.FillTriangles(_mesh);
            _generator.FillLateVertexData(_mesh);
            _commands.Clear();
            _commands.SetRenderTarget(target);
            // Cleared to transparent so the mascot composites over whatever shows behind the
            // texture.
            _commands.ClearRenderTarget(true, true, Color.clear);
            // The orthographic projection maps the view box exactly onto the target; a box with
            // another aspect than the texture stretches the mascot.
            _commands.SetViewProjectionMatrices(Matrix4x4.identity,
                Matrix4x4.Ortho((float) view.X, (float) (view.X + view.W),
                    (float) view.Y, (float) view.Top(), -100, 100));
            _commands.DrawMesh(_mesh, Matrix4x4.identity, _material);
            Graphics.ExecuteCommandBuffer(_commands);
        }

        public void Dispose()
        {
            // The command buffer is released here and not recreated, so Draw must not run after
            // Dispose.
            _commands.Release();
            if (_mesh != null)
            {
                // Destroy is only allowed in play mode; in the editor the mesh has to go at once.
                if (Application.isPlaying) UnityEngine.Object.Destroy(_mesh);
                else UnityEngine.Object.DestroyImmediate(_mesh);
            }
            _mesh = null;
        }

        /// <summary>
        /// The box around the visible attachments of the skin's own slots in
        /// the current pose, or null when none of them shows.
        /// </summary>
        public MascotBox Bounds()
        {
            var minX = float.MaxValue;
            var minY = float.MaxValue;
            var maxX = float.MinValue;
            var maxY = float.MinValue;
            var drawOrder = _skeleton.DrawOrder;
            for (var i = 0; i < drawOrder.Count; i++)
            {
                var slot = drawOrder.Items[i];
                if (!slot.Bone.Active || !_partSlots.Contains(slot.Data.Index)) continue;
                // Slot alpha is multiplied by the skeleton's, so a faded skeleton hides every
                // part.
                if (slot.A * _skeleton.A <= VisibleAlpha) continue;
                var count = 0;
                if (slot.Attachment is RegionAttachment region && region.A > VisibleAlpha)
                {
                    // A region attachment always has four corners, eight floats.
                    count = 8;
                    if (_vertices.Length < count) _vertices = new float[count];
                    region.ComputeWorldVertices(slot.Bone, _vertices, 0, 2);
                }
                else if (slot.Attachment is MeshAttachment mesh && mesh.A > VisibleAlpha)
                {
                    count = mesh.WorldVerticesLength;
                    if (_vertices.Length < count) _vertices = new float[count];
                    mesh.ComputeWorldVertices(slot, 0, count, _vertices, 0, 2);
                }
                for (var v = 0; v < count; v += 2)
                {
                    minX = Math.Min(minX, _vertices[v]);
                    maxX = Math.Max(maxX, _vertices[v]);
                    minY = Math.Min(minY, _vertices[v + 1]);
                    maxY = Math.Max(maxY, _vertices[v + 1]);
                }
            }
            // No visible vertex leaves the extremes inverted; a zero-width or zero-height box is
            // treated the same and reported as null.
            if (maxX <= minX || maxY <= minY) return null;
            return new MascotBox { X = minX, Y = minY, W = maxX - minX, H = maxY - minY };
        }

        /// <summary>
        /// The rig across every frame of the catalog's animations, walked on
        /// the animations' own frames because that is where the rig leaves the
        /// poses it is drawn in. Leaves the last sampled pose behind;
        /// <see cref="Pose"/> always rewrites it before anything is drawn.
        /// </summary>
        private MascotBox Measure(MascotCatalog catalog)
        {
            MascotBox measured = null;
            foreach (var animation in catalog.Animations)
            {
                // Sampled on the catalog's frame grid, so the box covers every pose the player can
                // show, not only the first frame.
                for (var i = 0; i < MascotSampling.Frames(animation); i++)
                {
                    Pose(animation.Id, MascotSampling.TimeOf(animation, i), animation.Loop);
                    var box = Bounds();
                    if (box == null) continue;
                    measured = measured == null ? box : measured.Union(box);
                }
            }
            // With nothing visible in any frame, the same fallback box as Measured's initial
            // value, two units wide and two tall.
            return measured ?? new MascotBox { X = -1, Y = 0, W = 2, H = 2 };
        }

        /// <summary>
        /// The attachment's own colour multiplier for its Primary and
        /// Secondary regions, set on a copy so the rig's own attachment stays
        /// as it is. Anything else is left untinted.
        /// </summary>
        private static Attachment Tint(Attachment attachment, string path, Color primary, Color secondary)
        {
            if (string.IsNullOrEmpty(path)) return null;
            Color rgba;
            if (path.Contains("Primary")) rgba = primary;
            else if (path.Contains("Secondary")) rgba = secondary;
            else return null;
            // Copy keeps the shared rig attachment unchanged, so repeated Applies with other
            // colours do not stack.
            var copy = attachment.Copy();
            if (copy is MeshAttachment mesh)
            {
                // Only RGB is set; the attachment's own alpha is kept.
                mesh.R = rgba.r;
                mesh.G = rgba.g;
                mesh.B = rgba.b;
            }
            else if (copy is RegionAttachment region)
            {
                region.R = rgba.r;
                region.G = rgba.g;
                region.B = rgba.b;
            }
            return copy;
        }

        private static Color Paint(string hex)
        {
            // Expects "#rrggbb"; any other length gives white, while bad hex digits at the right
            // length make Convert throw.
            if (string.IsNullOrEmpty(hex) || hex.Length != 7) return Color.white;
            var r = Convert.ToByte(hex.Substring(1, 2), 16);
            var g = Convert.ToByte(hex.Substring(3, 2), 16);
            var b = Convert.ToByte(hex.Substring(5, 2), 16);
            return new Color32(r, g, b, 255);
        }
    }
}
