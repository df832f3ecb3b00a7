/*
 * Loads a mascot catalog and configuration through an admin query and builds an editor around
 * them: two live previews (avatar and full body), a skin dropdown per slot, a palette dropdown,
 * playback buttons, Reset and a JSON download. Every control writes into one shared draft config
 * and then calls Refresh. Refresh re-applies both figures, revalidates the draft, shows the source
 * and draft SHA-256 hashes, and enables the download only when validation finds no problems. Each
 * MascotFigure owns a rig, a RenderTexture and a 50 ms scheduler tick that advances its player and
 * redraws. LogFigures counts live textures whose names start with "Mascot" so that leftover
 * figures show up in the log.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Analytics;
using Veldetro.Core.Mascot;
using Veldetro.Core.Sitemap.Admin;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Admin
{
    public class MascotEditorController : TuneScreenSubPageController<MascotAdminPage>
    {
        /// <summary>
        /// Kept alongside the base class's copy because both Unavailable and Build clear and refill
        /// this element.
        /// </summary>
        private readonly VisualElement _host;
        /// <summary>
        /// Set before Load starts and never cleared, so a pending or failed load is not started
        /// again on later visits.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Becomes true only after Build completes, which is what later visibility events check.
        /// </summary>
        private bool _ready;
        /// <summary>
        /// Both figures are created over the same draft config; null before Build and after
        /// Dispose.
        /// </summary>
        private MascotFigure _avatar;
        private MascotFigure _body;

        public MascotEditorController(TuneScreen screen, VisualElement host)
            : base(screen, host)
        {
            _host = host;
        }

        /// <summary>
        /// Nothing is drawn here; the page content comes from Load when the page first becomes
        /// visible.
        /// </summary>
        public override void RenderData()
        {
        }

        protected override void OnBecameVisible()
        {
            // Runs before the early return so every repeat visit logs a texture count that can be
            // compared with the "built" count.
            if (_ready) LogFigures("shown");
            if (_ready || _loading) return;
            _loading = true;
            Load().Forget();
        }

        public override void Dispose()
        {
            // Figures are disposed before logging so the count reflects their released textures;
            // the log runs only if at least one figure existed.
            _avatar?.Dispose();
            _body?.Dispose();
            if (_avatar != null || _body != null) LogFigures("disposed");
            _avatar = null;
            _body = null;
            base.Dispose();
        }

        private void LogFigures(string when)
        {
            // Rigs hold RenderTextures that exist only while a figure is open.
            int textures = 0;
            // FindObjectsOfTypeAll also returns inactive objects; only textures named with the
            // "Mascot" prefix are counted, such as the "MascotAvatar" and "MascotFullBody"
            // textures that MascotFigure creates.
            foreach (RenderTexture rt in Resources.FindObjectsOfTypeAll<RenderTexture>())
            {
                if (rt != null && rt.name.StartsWith("Mascot", StringComparison.Ordinal)) textures++;
            }
            ZContexts.Information(Log, "[MASCOT-FIGURES] {when} rendertextures={textures}", when, textures);
            // With both figures open the count is 2; a third live texture, for example from an
            // undisposed earlier build, gives 3 and triggers the warning. The "disposed" call only
            // logs and never warns.
            if (when != "disposed" && textures > 2)
            {
                ZContexts.Warning(Log, "[MASCOT] {textures} mascot render textures are live, expected 2", textures);
            }
        }

        private async UniTask Load()
        {
            try
            {
                MascotEditorPayload data = await Context.BeginRequest<AdminQuery>()
                    .MascotEditorData()
                    .Execute();

                // Both JSON strings are required. A null payload or either string empty shows the
                // placeholder and leaves _ready false.
                if (data == null || string.IsNullOrEmpty(data.CatalogJson) || string.IsNullOrEmpty(data.ConfigJson))
                {
                    Unavailable();
                    return;
                }

                Build(data);
                _ready = true;
            }
            catch (Exception)
            {
                // Any exception from the request or from Build, including JSON reading, ends in
                // the same placeholder.
                Unavailable();
            }
        }

        private void Unavailable()
        {
            _host.Clear();
            var label = new Label("unavailable");
            _host.Add(label);
        }

        private void Build(MascotEditorPayload data)
        {
            // Edits go only to draft. canonical is read again only by Reset, which copies it back
            // over draft.
            MascotCatalog catalog = MascotJson.Read<MascotCatalog>(Context, data.CatalogJson);
            MascotConfig canonical = MascotJson.Read<MascotConfig>(Context, data.ConfigJson);
            MascotConfig draft = canonical.Copy();

            _host.Clear();
            var root = new ScrollView();
            _host.Add(root);

            var hashes = new Label { name = "mascot-hashes" };
            var errors = new Label { name = "mascot-errors" };
            // Declared before the dropdown callbacks capture it and assigned at the save button
            // further down; no value-change callback can fire before then, because initial values
            // are set before callbacks are registered.
            Button download = null;

            var pair = new VisualElement();
            pair.style.flexDirection = FlexDirection.Row;
            root.Add(pair);
            // Passing the same draft to both figures means one edit changes both previews on the
            // next Refresh.
            _avatar = new MascotFigure(pair, catalog, draft, MascotPresentation.Avatar);
            _body = new MascotFigure(pair, catalog, draft, MascotPresentation.FullBody);
            _avatar.StatusChanged += status => ZContexts.Information(Log, "[MASCOT-STATUS] Avatar {status}", status);
            _body.StatusChanged += status => ZContexts.Information(Log, "[MASCOT-STATUS] FullBody {status}", status);

            root.Add(hashes);
            root.Add(errors);

            // Re-show the draft in the dropdowns after Reset without writing to the draft.
            var resyncs = new List<Action>();

            // Every skin choice, including None for optional slots.
            foreach (MascotSlot slot in catalog.Slots)
            {
                // Example: an optional slot with skins a and b gets ["None", "a", "b"]. A required
                // slot gets only its own skins.
                var choices = new List<string>();
                if (!slot.Required) choices.Add("None");
                foreach (MascotSkin skin in catalog.Skins)
                {
                    if (skin.Slot == slot.Id) choices.Add(skin.Id);
                }
                // With no skin in the draft, an optional slot shows "None" and a required slot
                // shows its first skin. A required slot with no skins makes choices[0] throw,
                // which Load turns into the placeholder.
                string current = draft.SkinFor(slot.Id) ?? (slot.Required ? choices[0] : "None");
                var dropdown = new DropdownField(slot.Id)
                {
                    name = "mascot-slot-" + slot.Id,
                };
                dropdown.choices = choices;
                dropdown.value = current;
                string slotId = slot.Id;
                bool required = slot.Required;
                // SetValueWithoutNotify updates the display without firing the change callback, so
                // a resync never writes to the draft or triggers Refresh.
                resyncs.Add(() => dropdown.SetValueWithoutNotify(draft.SkinFor(slotId) ?? (required ? choices[0] : "None")));
                dropdown.RegisterValueChangedCallback(evt =>
                {
                    // The literal "None" is stored as the skin value like any other choice.
                    SetSkin(draft, slotId, evt.newValue);
                    Refresh(draft, catalog, data.ConfigSha256, hashes, errors, download);
                });
                root.Add(dropdown);
            }

            var palettes = new List<string>();
            int paletteIndex = 0;
            for (int i = 0; i < catalog.Palettes.Count; i++)
            {
                MascotPalette palette = catalog.Palettes[i];
                // Labels drop a leading '#': primary "#FF0000" with secondary "#00FF00" shows as
                // "FF0000 / 00FF00". The index of the last palette matching both draft colours is
                // selected, or 0 if none matches.
                palettes.Add(palette.Primary.TrimStart('#') + " / " + palette.Secondary.TrimStart('#'));
                if (palette.Primary == draft.Primary && palette.Secondary == draft.Secondary) paletteIndex = i;
            }
            var paletteField = new DropdownField("Palette") { name = "mascot-palette" };
            paletteField.choices = palettes;
            // With an empty palette list the field keeps no selection.
            if (palettes.Count > 0) paletteField.index = paletteIndex;
            resyncs.Add(() =>
            {
                int match = 0;
                for (int i = 0; i < catalog.Palettes.Count; i++)
                {
                    MascotPalette palette = catalog.Palettes[i];
                    if (palette.Primary == draft.Primary && palette.Secondary == draft.Secondary) match = i;
                }
                if (palettes.Count > 0) paletteField.SetValueWithoutNotify(palettes[match]);
            });
            paletteField.RegisterValueChangedCallback(_ =>
            {
                int index = paletteField.index;
                // The index can be -1 when nothing is selected; out-of-range values leave the
                // draft unchanged.
                if (index < 0 || index >= catalog.Palettes.Count) return;
                MascotPalette chosen = catalog.Palettes[index];
                draft.Primary = chosen.Primary;
                draft.Secondary = chosen.Secondary;
                Refresh(draft, catalog, data.ConfigSha256, hashes, errors, download);
            });
            root.Add(paletteField);

            // Playback controls drive both figures at once.
            var transport = new VisualElement();
            transport.style.flexDirection = FlexDirection.Row;

            var stop = new Button(() =>
            {
                _avatar?.Stop();
                _body?.Stop();
            });
            stop.text = "Stop";
            stop.name = "mascot-stop";
            Button stopButton = stop;

            var reset = new Button(() =>
            {
                // Order matters: the draft is restored first, the resyncs then show it in the
                // dropdowns, playback resets, and one Refresh re-applies the restored draft to
                // both rigs.
                Copy(canonical, draft);
                foreach (Action resync in resyncs) resync();
                _avatar?.Reset();
                _body?.Reset();
                Refresh(draft, catalog, data.ConfigSha256, hashes, errors, download);
            });
            reset.text = "Reset";
            reset.name = "mascot-reset";
            Button resetButton = reset;

            var save = new Button(() =>
            {
                // Validation is rerun at click time instead of trusting the enabled state from the
                // last Refresh; any problem means nothing is saved or logged.
                if (MascotValidator.Validate(draft, catalog).Count > 0) return;
                string exported = MascotJson.Print(draft);
                if (FileDownload.SaveText("mascot-config.json", exported))
                {
                    // The logged hash uses the same MascotJson.Print text that was saved, so it
                    // matches the draft hash shown after the latest Refresh.
                    ZContexts.Information(Log, "[MASCOT-DOWNLOAD] saved sha256={hash}", MascotHash.Sha256(exported));
                }
            });
            save.text = "Download config";
            save.name = "mascot-download";
            download = save;

            transport.Add(stopButton);
            transport.Add(resetButton);
            transport.Add(download);
            root.Add(transport);

            for (int i = 0; i < catalog.Animations.Count; i++)
            {
                MascotAnimation animation = catalog.Animations[i];
                string id = animation.Id;
                // id is a per-iteration local, so each button plays its own animation on both
                // figures.
                var play = new Button(() =>
                {
                    _body?.Play(id);
                    _avatar?.Play(id);
                });
                play.text = animation.Label;
                // Button names use the catalog index, not the animation id.
                play.name = "mascot-anim-" + i;
                Button button = play;
                root.Add(button);
            }

            // The first Refresh applies the draft to both rigs, fills the hash and error labels
            // and sets the download button's enabled state.
            Refresh(draft, catalog, data.ConfigSha256, hashes, errors, download);
            LogFigures("built");
        }

        /// <summary>
        /// Updates the first part whose slot matches, otherwise appends a new part. Choosing "a"
        /// for an unlisted slot "hat" adds { Slot = "hat", Skin = "a" }.
        /// </summary>
        private static void SetSkin(MascotConfig draft, string slot, string skin)
        {
            foreach (MascotPart part in draft.Parts)
            {
                if (part.Slot != slot) continue;
                part.Skin = skin;
                return;
            }
            draft.Parts.Add(new MascotPart { Slot = slot, Skin = skin });
        }

        private void Refresh(MascotConfig draft, MascotCatalog catalog, string sourceHash,
            Label hashes, Label errors, Button download)
        {
            // Does nothing until both figures exist, which Build guarantees before its first call.
            if (_avatar == null || _body == null) return;

            // Each entry that Apply returns is logged as a warning. A figure without a rig returns
            // a single "rig unavailable" entry.
            foreach (string mask in _avatar.Apply())
            {
                ZContexts.Warning(Log, "[MASCOT] Avatar {problem}", mask);
            }
            foreach (string mask in _body.Apply())
            {
                ZContexts.Warning(Log, "[MASCOT] FullBody {problem}", mask);
            }

            List<string> problems = MascotValidator.Validate(draft, catalog);
            string text = "";
            // Every problem is followed by a newline, so the error label is empty when validation
            // returns nothing.
            foreach (string problem in problems) text += problem + "\n";
            errors.text = text;

            // Recomputed from the printed draft on every refresh and shown beside the source hash
            // that came with the payload.
            string draftHash = MascotHash.Sha256(MascotJson.Print(draft));

            hashes.text = "source " + sourceHash + "\ndraft " + draftHash;
            download?.SetEnabled(problems.Count == 0);
        }

        /// <summary>
        /// New MascotPart and MascotFrame objects are created because SetSkin changes parts in
        /// place; sharing them would let later edits to draft alter canonical.
        /// </summary>
        private static void Copy(MascotConfig from, MascotConfig to)
        {
            to.SchemaVersion = from.SchemaVersion;
            to.Primary = from.Primary;
            to.Secondary = from.Secondary;
            to.DefaultAnimation = from.DefaultAnimation;
            to.Parts.Clear();
            foreach (MascotPart part in from.Parts)
            {
                to.Parts.Add(new MascotPart { Slot = part.Slot, Skin = part.Skin });
            }
            to.Framing.Clear();
            foreach (MascotFrame frame in from.Framing)
            {
                to.Framing.Add(new MascotFrame { Presentation = frame.Presentation, X = frame.X, Y = frame.Y, W = frame.W, H = frame.H });
            }
        }
    }

    /// <summary>
    /// One fixed figure with its own rig and texture.
    /// </summary>
    public sealed class MascotFigure : IDisposable
    {
        /// <summary>
        /// Each tick advances the player by TickMs / 1000.0 = 0.05 seconds, about 20 ticks per
        /// second.
        /// </summary>
        private const int TickMs = 50;

        private readonly VisualElement _frame;
        private readonly Label _status;
        private readonly MascotRig _rig;
        private RenderTexture _texture;
        private IVisualElementScheduledItem _tick;
        private bool _disposed;
        /// <summary>
        /// Used for drawing until Apply finds a framing entry for this presentation.
        /// </summary>
        private MascotBox _view = new MascotBox { X = -1, Y = 0, W = 2, H = 2 };

        public MascotPlayer Player { get; }

        public VisualElement Root { get; }

        public event Action<string> StatusChanged;

        public MascotFigure(VisualElement parent, MascotCatalog catalog, MascotConfig config, MascotPresentation presentation)
        {
            // The player keeps the config it is given, so edits to the shared draft reach it
            // without copying.
            Player = new MascotPlayer(catalog, config, presentation);
            int w = MascotMarkup.Width(presentation);
            int h = MascotMarkup.Height(presentation);

            Root = new VisualElement { name = "mascot-" + presentation.ToString().ToLowerInvariant() };
            Root.style.width = new Length(w);
            // The root is 24 units taller than the frame, holding the status label below it.
            Root.style.height = new Length(h + 24);
            parent.Add(Root);

            // Fixed-size frame: nothing in the rig may escape it.
            _frame = new VisualElement();
            _frame.style.width = new Length(w);
            _frame.style.height = new Length(h);
            _frame.style.overflow = Overflow.Hidden;
            if (presentation == MascotPresentation.Avatar)
            {
                // The avatar is drawn with a round mask.
                _frame.style.borderTopLeftRadius = new Length(50, LengthUnit.Percent);
                _frame.style.borderTopRightRadius = new Length(50, LengthUnit.Percent);
                _frame.style.borderBottomLeftRadius = new Length(50, LengthUnit.Percent);
                _frame.style.borderBottomRightRadius = new Length(50, LengthUnit.Percent);
            }
            _status = new Label { name = "mascot-status-" + presentation.ToString().ToLowerInvariant() };
            Root.Add(_frame);
            Root.Add(_status);

            // On failure the figure shows the failure text, or "unavailable", and gets no texture
            // or tick. Apply then reports the rig as unavailable, and Draw returns early.
            _rig = MascotRig.Create(out string failure);
            if (_rig == null)
            {
                _status.text = failure ?? "unavailable";
                return;
            }

            // A fresh texture per figure, discarded on Dispose.
            _texture = new RenderTexture(w * 2, h * 2, 0, RenderTextureFormat.ARGB32)
            {
                name = "Mascot" + presentation,
            };
            _texture.Create();
            var image = new Image
            {
                image = _texture,
                scaleMode = ScaleMode.StretchToFill,
                pickingMode = PickingMode.Ignore,
            };
            image.style.width = new Length(w);
            image.style.height = new Length(h);
            _frame.Add(image);

            Apply();
            // Scheduled on Root and paused in Dispose; Tick also checks Root's state on each run.
            _tick = Root.schedule.Execute(Tick).Every(TickMs);
        }

        /// <summary>Returns the parts the rig clipped.</summary>
        public IReadOnlyList<string> Apply()
        {
            if (_disposed) return Array.Empty<string>();
            // The message reuses the status text that the constructor set from the rig failure.
            if (_rig == null) return new[] { "rig unavailable: " + _status.text };

            List<string> clipped = _rig.Apply(Player.Catalog, Player.Config);
            // Without a frame for this presentation the previous _view is kept, which is the
            // default box on the first call.
            MascotFrame frame = Player.Config.Frame(Player.Presentation);
            if (frame != null)
            {
                _view = MascotSampling.View(
                    _rig.Measured,
                    frame,
                    MascotMarkup.Width(Player.Presentation),
                    MascotMarkup.Height(Player.Presentation));
            }

            // Replaces any playback status with the clipped parts, or clears the label when
            // nothing was clipped.
            _status.text = clipped.Count > 0 ? string.Join("\n", clipped) : "";
            Draw();
            return clipped;
        }

        public void Play(string id)
        {
            // The completion callback later sets "done". Player.Failure is read after Play, and if
            // set it becomes the status instead of "playing".
            Player.Play(id, () => SetStatus("done"));
            SetStatus(string.IsNullOrEmpty(Player.Failure) ? "playing" : Player.Failure);
            Draw();
        }

        public void Stop()
        {
            Player.Stop();
            SetStatus("stopped");
            Draw();
        }

        public void Reset()
        {
            Player.Reset();
            // SetStatus raises StatusChanged with "reset"; the label is then cleared, so only the
            // log shows the reset.
            SetStatus("reset");
            _status.text = "";
            Draw();
        }

        private void SetStatus(string status)
        {
            // Only "playing" gets the animation id in the label, for example "playing wave".
            // Listeners always receive the id first, for example "wave stopped".
            _status.text = status == "playing" ? "playing " + Player.AnimationId : status;

            StatusChanged?.Invoke(Player.AnimationId + " " + status);
        }

        public void Dispose()
        {
            // Repeated calls are ignored. The flag also makes Apply, Tick and Draw return early
            // afterwards.
            if (_disposed) return;
            _disposed = true;
            _tick?.Pause();
            _tick = null;
            _rig?.Dispose();
            if (_texture != null)
            {
                _texture.Release();
                UnityEngine.Object.Destroy(_texture);
                _texture = null;
            }
            Root.RemoveFromHierarchy();
        }

        private void Tick()
        {
            // Skips when disposed, detached from a panel or hidden, so animation time does not
            // advance while the page is not shown.
            if (_disposed || Root.panel == null || !Root.visible || Root.resolvedStyle.display == DisplayStyle.None) return;
            Player.Tick(TickMs / 1000.0);
            Draw();
        }

        private void Draw()
        {
            if (_rig == null || _texture == null || _disposed) return;

            // In poster state the config's DefaultAnimation is posed at time 0 with looping on.
            // Otherwise the current animation is posed at the player's time, looping only if the
            // catalog finds it and marks it as looping.
            if (Player.ShowsPoster)
            {
                // The authored default, rendered statically.
                _rig.Pose(Player.Config.DefaultAnimation, 0, true);
            }
            else
            {
                MascotAnimation animation = Player.Catalog.Animation(Player.AnimationId);
                _rig.Pose(Player.AnimationId, Player.Time, animation != null && animation.Loop);
            }
            _rig.Draw(_texture, _view);
        }
    }
}
