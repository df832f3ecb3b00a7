/*
 * Runs the synthesizers section as one screen whose body is rebuilt for each route: a paged
 * gallery, a single synthesizer's page, a builder for multi-part synthesizers, and a note pointing
 * to the sound editor. HandleDeepLink is the entry point; it stops any playing preview, stashes
 * unsaved builder edits in _unsaved, and dispatches on the route segment. The builder keeps its
 * model in _builder and mirrors it into widgets that write changes straight back, set
 * _builderDirty and call RefreshBuilderState. Audio previews are rebuilt by LoadPreview and
 * guarded by _previewVersion so an older asynchronous load never replaces a newer one, and the
 * on-screen pianos play whichever preview is current.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Audio.Synths;
using Crosstales;
using Crosstales.FB;
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Navigation;
using Lib.Behaviours;
using Veldetro.Client;
using Veldetro.Core.Api;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Sitemap.Synthesizers;
using Veldetro.Core.Synths;
using Veldetro.Core.Synths.Dx7;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Instruments;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Synthesizers {
	public class SynthesizersScreen : TuneScreen {
		/// <summary>
		/// Gallery cards loaded so far across every More call; cleared when the gallery is rebuilt,
		/// and used only to decide whether to show the empty-gallery message.
		/// </summary>
		private readonly List<SynthCard> _cards = new List<SynthCard>();
		private VisualElement _body;
		private VisualElement _galleryCards;
		private Button _showMore;
		/// <summary>
		/// Cursor for the next gallery page; null means no further page, which also hides the Show
		/// more button.
		/// </summary>
		private string _next;
		/// <summary>
		/// The builder model that every builder widget reads from and writes to; ShowBuilder
		/// replaces it and redraws all widgets from it.
		/// </summary>
		private SynthBuilderState _builder = new SynthBuilderState();
		/// <summary>
		/// Index of the part whose key range the builder piano edits; ShowBuilder clamps it into
		/// the part list, and with no parts it stays 0.
		/// </summary>
		private int _selectedPart;
		/// <summary>
		/// Whether the next builder-piano press moves the selected part's lowest key (true) or its
		/// highest key (false).
		/// </summary>
		private bool _settingLow = true;
		/// <summary>
		/// One entry per drawn part row, in part order, holding the row, its two end buttons and
		/// the row's refresh action, so SelectRange and SetSelectedEnd can reach them by index;
		/// cleared on every ShowBuilder.
		/// </summary>
		private readonly List<(VisualElement Root, Button Low, Button High, Action Select)> _partRanges
			= new List<(VisualElement, Button, Button, Action)>();
		/// <summary>
		/// The signed-in user's own sound files and engine patches, filled by LoadBuilderFiles and
		/// offered in the builder's Add a sound list.
		/// </summary>
		private readonly List<InstrumentSynthFile> _ownFiles = new List<InstrumentSynthFile>();
		private readonly List<InstrumentSynthFile> _ownPatches = new List<InstrumentSynthFile>();
		/// <summary>
		/// The one live audio preview the pianos play; disposed and replaced whenever a new preview
		/// is built or the route changes.
		/// </summary>
		private Synthesizer _preview;
		/// <summary>
		/// Incremented by LoadPreview and DisposePreviews; an asynchronous preview load that
		/// finishes after the counter moved disposes its result instead of installing it.
		/// </summary>
		private int _previewVersion;
		/// <summary>
		/// Storage status text from the server; the value Unavailable hides Save for builds that
		/// need new stored sound, and null counts as available.
		/// </summary>
		private string _storage;
		/// <summary>
		/// Builder labels and Save button, set to null whenever the builder is redrawn so
		/// RefreshBuilderState skips widgets that do not exist yet.
		/// </summary>
		private Label _builderSummary;
		private Label _builderSize;
		private Label _builderProblem;
		private Label _builderStorage;
		private Button _builderSave;
		/// <summary>
		/// Builder state kept after leaving the builder with unsaved edits, offered again by
		/// ShowResume the next time the builder route opens.
		/// </summary>
		private SynthBuilderState _unsaved;
		private bool _builderDirty;
		/// <summary>
		/// Set when a key range, transpose or an engine-rewiring parameter changes, so the next
		/// builder-piano press rebuilds the preview before playing.
		/// </summary>
		private bool _previewStale;
		/// <summary>
		/// Pointer id recorded for a key held by a gamepad submit, which carries no pointer of its
		/// own, so that hold is released through the same Release path as a real press.
		/// </summary>
		private const int SubmitPointer = -1;
		/// <summary>
		/// How long a submit-played note sounds before it is released.
		/// </summary>
		private const int SubmitHoldMilliseconds = 1000;

		public override TuneSitePage Page => Tune.Sitemap.GetPage<SynthesizersPage>();
		/// <summary>
		/// A new client wrapping Tune is created on each access.
		/// </summary>
		private SynthClient Requests => new SynthClient(Tune);

		protected override void InflateUI() {
			_body = this.Q<VisualElement>("synths");
		}

		public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav) {
			await base.HandleDeepLink(link, isWebNav);
			// Stopping the preview and stashing dirty builder edits come before the route switch,
			// so leaving the builder mid-edit neither keeps sound playing nor loses the edits; the
			// dirty flag is then cleared because the stash now holds them.
			DisposePreviews();
			if (_builderDirty) _unsaved = _builder;
			_builderDirty = false;
			string segment = link.GetPart(1);
			SynthesizersRoute route = SynthesizersPage.Classify(segment);
			// Only the gallery route gets the synth-gallery style class; every other route removes
			// it.
			_body.EnableInClassList("synth-gallery", route == SynthesizersRoute.Gallery);
			switch (route) {
				case SynthesizersRoute.Builder:
					// Files load before either branch draws, since the Add a sound list and
					// Catalog read them.
					await LoadBuilderFiles();
					if (_unsaved != null) ShowResume();
					else ShowBuilder(new SynthBuilderState());
					break;
				case SynthesizersRoute.SoundFontEditor:
					ShowSoundFontEditorNote();
					break;
				case SynthesizersRoute.Synth:
					// Here the segment is the synthesizer id, and any share key comes from the
					// link's hash, e.g. key=abc.
					await ShowSynth(segment, KeyFromHash(link.Hash));
					break;
				default:
					await ShowGallery();
					break;
			}
		}

		/// <summary>
		/// Reads a share key from a hash of the form key=value and unescapes it, so key=a%2Fb gives
		/// a/b; a null hash, any other prefix, or a bare key= with nothing after it gives null.
		/// </summary>
		public static string KeyFromHash(string hash) {
			if (hash == null || !hash.StartsWith("key=", StringComparison.Ordinal) || hash.Length <= 4) return null;
			return Uri.UnescapeDataString(hash.Substring(4));
		}

		private async UniTask ShowGallery() {
			_body.Clear();
			_body.Add(Title("Synthesizers"));
			_body.Add(Text(SynthesizersPage.GalleryIntro));
			// Opens the builder through the navigator rather than drawing it here, so
			// HandleDeepLink's stash and route handling runs.
			Button create = Action("Build a synthesizer".ToUpperInvariant(), () => OpenSegment("new"));
			create.AddToClassList("synth-action");
			create.AddToClassList("marginTopLg");
			_body.Add(create);
			// The Mine section is requested only for a signed-in real user; if it fails, the
			// failure is logged and the shared gallery still loads.
			if (Tune.Me.CurrentUser is { } me && ZRoles.IsRealUser(me.Role)) {
				try {
					List<SynthCard> mine = await Requests.GetMine(Tune.Me.CurrentUser?.Id, Tune.Me.CurrentUser?.Username);
					if (mine.Count > 0) {
						_body.Add(Heading("Mine"));
						VisualElement cards = Cards();
						foreach (SynthCard card in mine) {
							cards.Add(Card(card));
						}
						_body.Add(cards);
					}
				} catch (Exception e) {
					ZContexts.Warning(Log, e, "[SYNTH] mine failed");
				}
			}
			_body.Add(Heading("Shared by learners"));
			_galleryCards = Cards();
			_body.Add(_galleryCards);
			_showMore = Outlined("Show more", () => More().Forget());
			_showMore.AddToClassList("synth-action");
			_body.Add(_showMore);
			// Resetting the loaded list and cursor before the first More makes the gallery start
			// again from its first page.
			_cards.Clear();
			_next = null;
			await More();
		}

		private async UniTask More() {
			// Disabling the button keeps a second click from requesting the same cursor while this
			// request is in flight.
			_showMore?.SetEnabled(false);
			try {
				List<InstrumentSynthesizer> page = await Requests.GetSynthGallery(_next);
				foreach (InstrumentSynthesizer synth in page) {
					SynthCard card = SynthCard.From(synth);
					_cards.Add(card);
					_galleryCards.Add(Card(card));
				}
				InstrumentSynthesizer last = page.LastOrDefault();
				// A cursor for the next page is built from the last item's creation time and id
				// only when exactly 24 items came back; a shorter or empty page ends paging. E.g.
				// 24 items yield a cursor, 7 items set _next to null.
				_next = page.Count == 24 && last != null ? CreatedAtCursor.Encode(last.CreatedAt, last.Id) : null;
				// The empty message goes just above the card container, and only when nothing has
				// loaded over all pages so far.
				if (_cards.Count == 0) {
					_body.Insert(_body.IndexOf(_galleryCards), Text("Nobody has published a synthesizer yet. Build one and make it public to be the first."));
				}
			} catch (Exception e) {
				// _next is left unchanged on failure and the button is re-enabled below, so Show
				// more retries the same page.
				_body.Add(Text("Could not load synthesizers. Try again."));
				ZContexts.Warning(Log, e, "[SYNTH] gallery failed");
			}
			if (_showMore != null) {
				_showMore.SetEnabled(true);
				_showMore.style.display = _next != null ? DisplayStyle.Flex : DisplayStyle.None;
			}
		}

		private static VisualElement Cards() {
			VisualElement cards = new VisualElement();
			cards.AddToClassList("synth-cards");
			return cards;
		}

		/// <summary>
		/// Each card is a button that navigates to the synthesizer's own route; owner and label
		/// lines appear only when they are set.
		/// </summary>
		private VisualElement Card(SynthCard card) {
			Button button = new Button(() => OpenSegment(card.Id));
			button.AddToClassList("synth-card");
			button.Add(CardLabel(card.Name, "name", "synth-card-name"));
			button.Add(CardLabel(card.Summary, "summary", "synth-card-summary"));
			if (card.Owner != null) button.Add(CardLabel("by " + card.Owner, "owner", "synth-card-owner"));
			if (card.Label != null) button.Add(CardLabel(card.Label, "label", "synth-card-label"));
			return button;
		}

		private static Label CardLabel(string text, string name, string className) {
			Label label = new Label(text) { name = name };
			label.AddToClassList(className);
			return label;
		}

		/// <summary>
		/// Draws one synthesizer's page. A failed read of any kind shows one general message and a
		/// link back; the exception message goes only to the log.
		/// </summary>
		private async UniTask ShowSynth(string id, string key) {
			_body.Clear();
			InstrumentSynthesizer synth;
			try {
				synth = await Requests.GetSynth(id, key);
			} catch (Exception e) {
				_body.Add(Title("Synthesizer"));
				_body.Add(Text("This synthesizer is private, was deleted, or the link is missing its key."));
				ZContexts.Information(Log, "[SYNTH] {id} not readable: {message}", id, e.Message);
				AddAllSynthesizersLink();
				return;
			}
			SynthCard card = SynthCard.From(synth);
			_body.Add(Title(card.Name));
			_body.Add(Text(card.Summary));
			LicenseDescription licence = LicenseText.Describe(synth);
			if (licence != null) {
				VisualElement box = new VisualElement { name = "synth-license" };
				foreach (string line in licence.Lines) box.Add(Text(line));
				_body.Add(box);
			}
			if (!string.IsNullOrEmpty(synth.Description)) _body.Add(Text(synth.Description));
			// The audio loads in the background so the page draws at once; the piano plays nothing
			// until that preview is ready.
			ListenTo(synth).Forget();
			// The listening piano spans octaves 3 to 5, pitches 36 to 71.
			_body.Add(Piano("synth-listen-keyboard", 3, 5));

			// Each section with patch values, in SynthRules order, gets a read-only editor; part
			// index -1 and readOnly true keep its edits away from builder state. Sections whose
			// engine this client does not know are skipped.
			foreach (InstrumentSynthSection section in SynthRules.Ordered(synth).Where(s => s.SynthFile?.PatchValues != null)) {
				if (SynthEngineDescriptor.For(section.SynthFile.EngineKind) is not { } engine) continue;
				SynthBuilderPart preview = new SynthBuilderPart { Engine = engine.Kind, Patch = section.SynthFile.PatchValues, SourceName = section.SynthFile.Name };
				_body.Add(PatchEditor(engine, preview, -1, new Label(), true));
			}
			// The stored file size is shown only for synthesizers that need no engine contract and
			// whose first section reports a byte length.
			if (!SynthRules.NeedsEngineContract(synth) && synth.Sections.FirstOrDefault()?.SynthFile?.ByteLength is { } size) {
				_body.Add(Text(SynthBuilderState.FileSizeText(size)));
			}
			Label status = Text("");
			List<UserInstrument> instruments = Tune.Me.CurrentUser?.Instruments.ToList();
			// The keyboard picker appears only when the user has at least one instrument.
			if (instruments is { Count: > 0 }) _body.Add(InstrumentSelector(instruments, synth, key, status));
			// SynthRules picks the mode from ownership and whether the user is real: Customize
			// offers a renamed copy, Edit offers visibility, sharing, editing and deletion.
			SynthEditMode mode = SynthRules.EditModeFor(synth, Tune.Me.CurrentUser?.Id,
				Tune.Me.CurrentUser is { } u && ZRoles.IsRealUser(u.Role));
			if (mode == SynthEditMode.Customize) _body.Add(CustomizeRow(synth, key, status));
			if (mode == SynthEditMode.Edit) {
				_body.Add(Text("Visibility: " + synth.Visibility));
				if (synth.Visibility != SynthVisibility.Private) {
					// The share link is the app URL without a trailing slash plus the share path;
					// only link-visibility synthesizers carry the share key in it.
					string link = Tune.App.Url.TrimEnd('/') + SynthRules.ShareUrl(synth.Id, synth.Visibility == SynthVisibility.Link ? synth.ShareKey : null);
					_body.Add(Text(link));
					_body.Add(Action("Copy link", () => {
						GUIUtility.systemCopyBuffer = link;
						status.text = "Link copied.";
					}));
				}
				_body.Add(Action("Edit", () => OpenEditor(synth).Forget()));
				// Delete takes two steps: the Delete button only reveals this hidden panel, and
				// Cancel hides it again.
				VisualElement confirm = new VisualElement();
				confirm.style.display = DisplayStyle.None;
				confirm.Add(Text("Delete this synthesizer?"));
				confirm.Add(Action("Confirm delete", () => Delete(synth, status).Forget()));
				confirm.Add(Action("Cancel", () => confirm.style.display = DisplayStyle.None));
				_body.Add(Action("Delete", () => confirm.style.display = DisplayStyle.Flex));
				_body.Add(confirm);
			}
			_body.Add(status);
			AddAllSynthesizersLink();
			ZContexts.Information(Log, "[SYNTH] opened {id}", synth.Id);
		}

		private VisualElement InstrumentSelector(List<UserInstrument> instruments, InstrumentSynthesizer synth, string key, Label status) {
			// Preselects the first instrument whose category matches the synthesizer; with no
			// match FindIndex gives -1 and Math.Max falls back to the first instrument.
			int match = instruments.FindIndex(i => i.InstrumentCategory == synth.InstrumentCategory);
			VisualElement root = new VisualElement { name = "synth-use" };
			root.AddToClassList("synth-use");
			PopupField<UserInstrument> field = new PopupField<UserInstrument>("Keyboard", instruments,
				Math.Max(0, match), i => i.DisplayName, i => i.DisplayName) { name = "synth-instrument" };
			field.AddToClassList("synth-instrument");
			Button use = Action("Use on my keyboard");
			use.clicked += () => UseInstrument();
			root.Add(field);
			root.Add(use);
			return root;

			// The button stays disabled for the whole request so clicks cannot start overlapping
			// changes, and is re-enabled once Use returns.
			async void UseInstrument() {
				use.SetEnabled(false);
				try {
					await Use(field.value, synth, key, status);
				} finally {
					use.SetEnabled(true);
				}
			}
		}

		/// <summary>
		/// You keep what you change: save your copy under a new name.
		/// </summary>
		private VisualElement CustomizeRow(InstrumentSynthesizer synth, string key, Label status) {
			VisualElement row = new VisualElement { name = "synth-customize" };
			TextField name = new TextField("New name") {
				value = SynthRules.SuggestedForkName(synth.Name),
				maxLength = 128
			};
			row.Add(name);
			// The operation id is generated once when the row is built, so every click from this
			// row sends the same value.
			string operation = ModelId.GenerateId();
			row.Add(Action("Rename and customize", () => Customize(synth, name.value, operation, key, status).Forget()));
			// The removal button appears only when SynthRules treats the synthesizer as an upload
			// membership.
			if (SynthRules.IsUploadMembership(synth)) row.Add(Action("Remove from my account", () => RemoveUpload(synth, status).Forget()));
			return row;
		}

		private async UniTask Customize(InstrumentSynthesizer synth, string newName, string operation, string key, Label status) {
			try {
				// ForkName combines the typed name with the original's name; on success the new
				// copy's page opens.
				InstrumentSynthesizer fork = await Requests.ForkSynth(synth.Id, SynthRules.ForkName(newName, synth.Name), operation, key);
				Tune.Navigator.OpenDeepLink(Page.GetTuneDeepLink(fork.Id));
			} catch (Exception e) {
				status.text = "Could not customize: " + e.Message;
			}
		}

		private async UniTask RemoveUpload(InstrumentSynthesizer synth, Label status) {
			try {
				await Requests.RemoveSynthUpload(synth.Id);
				// The session is refreshed before returning to the gallery so session data
				// reflects the removal.
				await Tune.RefreshSession();
				Tune.Navigator.OpenDeepLink(Page.GetTuneDeepLink());
			} catch (Exception e) {
				status.text = "Could not remove it: " + e.Message;
			}
		}

		private async UniTask ListenTo(InstrumentSynthesizer synth) {
			// DisposePreviews bumps the version first and the current value is captured after it,
			// so any later LoadPreview or route change makes this load discard its result.
			DisposePreviews();
			int version = _previewVersion;
			_previewStale = false;
			try {
				Synthesizer listening = await Synthesizer.CreateSynth(Tune, "synth-listen", synth);
				if (version != _previewVersion) {
					listening.Dispose();
					return;
				}
				_preview = listening;
				SynthClient.RecordEngine(SynthClient.EnginesOf(synth), "preview");
			} catch (Exception e) {
				// Metadata and licensing stay available without an audio device.
				ZContexts.Warning(Log, e, "[SYNTH] listen failed for {synth}", synth.Id);
				// A failed load is recorded as load_failed for the same engines, and the rest of
				// the page stays usable.
				SynthClient.RecordEngine(SynthClient.EnginesOf(synth), "load_failed");
			}
		}

		private async UniTask Use(UserInstrument instrument, InstrumentSynthesizer synth, string key, Label status) {
			try {
				await Requests.UseOnInstrument(instrument.Id, synth.Id, key);
				SynthClient.RecordEngine(SynthClient.EnginesOf(synth), "used");
				// Refreshing the session before the status message lets session data show the new
				// assignment.
				await Tune.RefreshSession();
				status.text = $"{instrument.DisplayName} now plays {synth.Name}.";
			} catch (Exception e) {
				status.text = "Could not change your keyboard: " + e.Message;
			}
		}

		private async UniTask Delete(InstrumentSynthesizer synth, Label status) {
			try {
				await Requests.DeleteSynth(synth.Id);
				Tune.Navigator.OpenDeepLink(Page.GetTuneDeepLink());
			} catch (Exception e) {
				status.text = "Could not delete: " + e.Message;
			}
		}

		/// <summary>
		/// Builds edit state from a stored synthesizer: its sound font is fetched only when it
		/// needs no engine contract and its first section names one, and section files are looked
		/// up in the catalog by id, with unknown ids resolving to null.
		/// </summary>
		private async UniTask OpenEditor(InstrumentSynthesizer synth) {
			await LoadBuilderFiles();
			string soundFontId = SynthRules.NeedsEngineContract(synth) ? null : synth.Sections.FirstOrDefault()?.SynthFile?.SoundFontId;
			SoundFont font = soundFontId == null ? null : await Requests.GetSoundFont(soundFontId);
			// ToDictionary relies on Catalog having removed duplicate ids.
			Dictionary<string, InstrumentSynthFile> files = Catalog().ToDictionary(f => f.Id);
			ShowBuilder(SynthBuilderState.Edit(synth, font, id => files.TryGetValue(id, out InstrumentSynthFile f) ? f : null));
		}

		private async UniTask LoadBuilderFiles() {
			// Lists are emptied and storage reset first, so a signed-out user ends with empty
			// lists and a null storage status.
			_ownFiles.Clear();
			_ownPatches.Clear();
			_storage = null;
			if (Tune.Me.CurrentUser is not { } me || !ZRoles.IsRealUser(me.Role)) return;
			string userId = Tune.Me.CurrentUser.Id;
			// A loading message replaces the screen while the requests run; the caller redraws
			// afterwards.
			_body.Clear();
			_body.Add(Text("Loading sounds…"));
			try {
				_storage = await Requests.GetStorageStatus();
				foreach (SoundFont font in await Requests.GetMySoundFonts()) {
					// Catalogue routes carry no owner; ask the route that knows whom it filtered for.
					InstrumentSynthFile file = font.File;
					// Fonts without a web id are skipped; kept files take their owner and display
					// name from here.
					if (file?.WebId == null) continue;
					file.UserId = userId;
					file.Name = font.Name;
					_ownFiles.Add(file);
				}
				// Only patches that have values and an engine this client knows are offered.
				_ownPatches.AddRange((await Requests.GetMySynthPatches()).Where(p => p.PatchValues != null && SynthEngineDescriptor.For(p.EngineKind) != null));
			} catch (Exception e) {
				// Any failure marks storage Unavailable, which hides Save for builds that need new
				// stored sound; files added before the failure stay listed.
				_storage = "Unavailable";
				ZContexts.Warning(Log, e, "[SYNTH] builder sounds failed");
			}
		}

		private List<InstrumentSynthFile> Catalog() {
			// Public synthesizers' first-section files that have a web id come first, then the
			// user's own files; grouping by id keeps the first of each, so a file that is both
			// public and owned is listed once, as the public entry.
			return Tune.Me.SynthDefCache.PublicSynthesizers.Select(s => s.Sections.FirstOrDefault()?.SynthFile).Where(f => f?.WebId != null)
				.Concat(_ownFiles)
				.GroupBy(f => f.Id).Select(g => g.First()).ToList();
		}

		private void ShowBuilder(SynthBuilderState state) {
			_builder = state;
			// Clamps the selection into the new part list: 5 with three parts becomes 2, and any
			// value with no parts becomes 0.
			_selectedPart = Math.Max(0, Math.Min(_selectedPart, state.Parts.Count - 1));
			_builderSave = null;
			// Clearing these references before redrawing keeps RefreshBuilderState from writing
			// into widgets of the previous layout while the new ones are built.
			_builderSummary = _builderSize = _builderProblem = _builderStorage = null;
			// The preview rebuilds from the new state in the background while the widgets are
			// drawn.
			LoadPreview().Forget();
			_body.Clear();
			_body.Add(Title(state.SynthId == null ? "Build a synthesizer" : "Edit " + state.Name));
			if (Tune.Me.CurrentUser is { } chordzyMe && ZRoles.IsRealUser(chordzyMe.Role)) {
				VisualElement cartridge = new VisualElement();
				Label uploadStatus = Text("");
				_body.Add(Outlined("Open DX7 cartridge", () => Dx7EditorView.PickFile(
					(name, bytes) => OpenDx7(name, bytes, cartridge, uploadStatus).Forget(),
					message => uploadStatus.text = message)));
				_body.Add(cartridge);
				_body.Add(uploadStatus);
			}

			TextField name = new TextField("Name") { value = state.Name, maxLength = 128 };
			// Name edits refresh the summary, problem text and Save state; description and
			// visibility edits below only mark the builder dirty.
			name.RegisterValueChangedCallback(e => { _builder.Name = e.newValue; _builderDirty = true; RefreshBuilderState(); });
			_body.Add(name);
			TextField description = new TextField("Description") { value = state.Description ?? "", maxLength = 512, multiline = true };
			description.RegisterValueChangedCallback(e => { _builder.Description = e.newValue; _builderDirty = true; });
			_body.Add(description);

			// The three choices are listed in the order of the visibility values: the enum's
			// numeric value is the starting index and the chosen index is cast back.
			DropdownField visibility = new DropdownField("Who can find it", new List<string> { "Only me", "Anyone with the link", "Everyone" }, (int)state.Visibility);
			visibility.RegisterValueChangedCallback(a => {
				_builder.Visibility = (SynthVisibility)visibility.index;
				_builderDirty = true;
			});
			_body.Add(visibility);

			List<InstrumentCategory> categories = SynthBuilderState.Categories.ToList();
			// A category missing from the list starts the dropdown on its first entry.
			DropdownField category = new DropdownField("Plays as", categories.Select(c => c.ToString()).ToList(), Math.Max(0, categories.IndexOf(state.Category)));
			category.RegisterValueChangedCallback(a => {
				_builder.Category = categories[category.index];
				_builderDirty = true;
				RefreshBuilderState();
			});
			_body.Add(category);

			_partRanges.Clear();
			// Rows are drawn in part order, so a row's position in _partRanges equals its part
			// index.
			for (int i = 0; i < state.Parts.Count; i++) _body.Add(PartRow(i));
			// Reapplies the highlighted part and end after the rows are rebuilt.
			SelectRange(_selectedPart, _settingLow);
			if (state.CanAddPart) {
				List<InstrumentSynthFile> catalog = Catalog();
				IReadOnlyList<SynthEngineDescriptor> engines = SynthEngineDescriptor.PatchEngines;
				// Choices are three runs in this order: one Init sound per engine, then own
				// patches, then catalog files labelled by category or as Mine. The handler maps an
				// index back through the same runs: with 2 engines and 3 patches, index 1 is
				// engine 1, index 3 is patch 1 and index 6 is catalog file 1.
				List<string> choices = engines.Select(e => e.Name + ": new sound (Init)")
					.Concat(_ownPatches.Select(p => "Mine (" + SynthEngineDescriptor.For(p.EngineKind).Name + "): " + p.Name))
					.Concat(catalog.Select(f => (f.UserId == null ? f.InstrumentCategory.ToString() : "Mine") + ": " + f.Name))
					.ToList();
				// Starting at index -1 leaves nothing selected, so picking any entry fires the
				// change.
				DropdownField add = new DropdownField("Add a sound", choices, -1) { name = "synth-add" };
				add.RegisterValueChangedCallback(a => {
					int index = add.index;
					if (index < 0) return;
					if (index < engines.Count) _builder.AddEnginePart(engines[index], null);
					else if (index < engines.Count + _ownPatches.Count) {
						InstrumentSynthFile patch = _ownPatches[index - engines.Count];
						_builder.AddEnginePart(SynthEngineDescriptor.For(patch.EngineKind), patch.PatchValues, patch.Id);
					} else {
						InstrumentSynthFile file = catalog[index - engines.Count - _ownPatches.Count];
						_builder.AddPart(file.Id, file.Name, file.WebId, file.UserId == null);
					}
					// The new part becomes selected, and an empty builder name takes the part's
					// source name before the whole builder is redrawn.
					_selectedPart = _builder.Parts.Count - 1;
					if (string.IsNullOrWhiteSpace(_builder.Name)) _builder.Name = _builder.Parts[^1].SourceName;
					_builderDirty = true;
					ShowBuilder(_builder);
				});
				_body.Add(add);
			}
			Label fileStatus = Text("");
			if (state.CanAddPart) _body.Add(PatchFileAction("openPatchFile", "Open a patch file", () => OpenPatch(fileStatus)));
			if (Tune.Me.CurrentUser is { } fileMe && ZRoles.IsRealUser(fileMe.Role)) {
				_body.Add(PatchFileAction("uploadPatchFile", "Upload a patch file to your account", () => UploadPatch(fileStatus)));
			}
			_body.Add(fileStatus);
			_body.Add(BuilderPiano());

			_builderSummary = Text(state.Summary);
			_body.Add(_builderSummary);
			_builderSize = Text(state.FileSize);
			_body.Add(_builderSize);
			_body.Add(Outlined("Make your own sound", () => Tune.Navigator.OpenWebPage("/synthesizers/sound-font-editor")));
			// This label shows both the problem text and Save's messages, so the two share one
			// line.
			Label status = Text(state.Problem() ?? "");
			_builderProblem = status;
			_builderStorage = Text("");
			_body.Add(_builderStorage);
			if (Tune.Me.CurrentUser is { } builderMe && ZRoles.IsRealUser(builderMe.Role)) {
				_builderSave = Action("Save");
				_builderSave.name = "synth-save";
				_builderSave.clicked += () => Save(status).Forget();
				_body.Add(_builderSave);
			} else {
				// Users without a real account get a button that stashes their edits and goes to
				// sign-in instead of Save.
				Button signIn = Action("Sign in to save");
				signIn.name = "synth-sign-in";
				signIn.clicked += SignInToSave;
				_body.Add(signIn);
			}
			_body.Add(status);
			AddAllSynthesizersLink();
			// Runs last so summary, problem text and Save visibility reflect the state once every
			// widget exists.
			RefreshBuilderState();
			ZContexts.Information(Log, "[SYNTH] builder {count} part(s)", state.Parts.Count);
		}

		/// <summary>
		/// An imported cartridge opens read-only on its stored bytes; rename it into a new name to start
		/// editing your own copy.
		/// </summary>
		private async UniTask OpenDx7(string fileName, byte[] bytes, VisualElement cartridge, Label status) {
			cartridge.Clear();
			status.text = "Opening cartridge…";
			try {
				// Voices are parsed locally before the upload, so a file that fails to parse is
				// never sent; its error message ends up in the status label.
				List<Dx7Voice> voices = Dx7Sysex.ReadVoices(bytes);
				SoundFontUpload upload = await Requests.UploadDx7(bytes, fileName);
				DropdownField voice = new DropdownField("Cartridge voice",
					voices.Select((v, i) => $"{i + 1}. {v.Name}").ToList(), 0);
				cartridge.Add(voice);
				// Voices map by position to ids in the upload's SynthIds, and opening one
				// navigates to that synthesizer's page.
				cartridge.Add(Action("Open voice", () => OpenSegment(upload.SynthIds[voice.index])));
				status.text = "The original opens read-only. Rename and customize to edit your own copy.";
			} catch (Exception e) {
				status.text = e.Message;
			}
		}

		/// <summary>
		/// Pushes the builder model into whichever builder widgets currently exist.
		/// </summary>
		private void RefreshBuilderState() {
			if (_builderSummary != null) _builderSummary.text = _builder.Summary;
			if (_builderSize != null) _builderSize.text = _builder.FileSize;
			string problem = _builder.Problem();
			if (_builderProblem != null) _builderProblem.text = problem ?? "";
			// Save is shown unless storage is Unavailable and the build needs new stored sound; a
			// build that wraps a catalog file or uses sections can be saved without storage.
			bool canSave = _storage != "Unavailable" || _builder.WrapsCatalogFile || _builder.UsesSections;
			if (_builderStorage != null) _builderStorage.text = canSave ? "" : "Sound storage is not configured on this server";
			if (_builderSave != null) {
				_builderSave.style.display = canSave ? DisplayStyle.Flex : DisplayStyle.None;
				// Save stays visible but disabled while Problem returns text.
				_builderSave.SetEnabled(problem == null);
			}
		}

		/// <summary>
		/// Draws one part's row; its closures capture index, so removing a part redraws the whole
		/// builder to rebind them.
		/// </summary>
		private VisualElement PartRow(int index) {
			SynthBuilderPart part = _builder.Parts[index];
			VisualElement root = new VisualElement();
			root.AddToClassList("synth-part");
			// Trickle-down lets a press anywhere in the row select this part before its child
			// controls handle it, keeping the end currently being set.
			root.RegisterCallback<PointerDownEvent>(_ => SelectRange(index, _settingLow), TrickleDown.TrickleDown);
			Label heading = new Label();
			root.Add(heading);
			SliderInt low = new SliderInt("Lowest key", 0, 127, SliderDirection.Horizontal, 0f) {
				value = part.KeyLow, showInputField = true
			};
			SliderInt high = new SliderInt("Highest key", 0, 127, SliderDirection.Horizontal, 0f) {
				value = part.KeyHigh, showInputField = true
			};
			SliderInt transpose = new SliderInt("Transpose", -24, 24, SliderDirection.Horizontal, 0f) {
				value = part.Transpose, showInputField = true
			};
			// SetEnd may move ends other than the one dragged, so each change resyncs both sliders
			// from the model without firing them again.
			low.RegisterValueChangedCallback(e => { _builder.SetEnd(part, true, e.newValue); _builderDirty = true; UpdatePartHeading(); });
			high.RegisterValueChangedCallback(e => { _builder.SetEnd(part, false, e.newValue); _builderDirty = true; UpdatePartHeading(); });
			transpose.RegisterValueChangedCallback(e => { _builder.SetTranspose(part, e.newValue); _builderDirty = true; UpdatePartHeading(); });
			root.Add(low);
			root.Add(high);
			root.Add(transpose);
			// Also stored in _partRanges so a piano press can refresh this row; it marks the
			// preview stale and refreshes builder state.
			void UpdatePartHeading() {
				low.SetValueWithoutNotify(part.KeyLow);
				high.SetValueWithoutNotify(part.KeyHigh);
				heading.text = $"{part.SourceName}  keys {part.KeyLow}–{part.KeyHigh}  transpose {part.Transpose}";
				_previewStale = true;
				RefreshBuilderState();
			}
			UpdatePartHeading();

			VisualElement controls = new VisualElement();
			controls.AddToClassList("synth-part-controls");
			Button lowEnd = Outlined("Set lowest key", () => SelectRange(index, true));
			Button highEnd = Outlined("Set highest key", () => SelectRange(index, false));
			controls.Add(lowEnd);
			controls.Add(highEnd);
			_partRanges.Add((root, lowEnd, highEnd, UpdatePartHeading));
			root.Add(controls);

			Button remove = Action("Remove", () => Change(() => _builder.Parts.RemoveAt(index)));
			remove.style.alignSelf = Align.FlexStart;
			root.Add(remove);
			// Only engine parts with patch values and a known engine get an editor under the row.
			if (part.Engine is { } builderEngine && part.Patch != null && SynthEngineDescriptor.For(builderEngine) is { } engine) {
				root.Add(PatchEditor(engine, part, index, heading));
			}
			return root;
		}

		/// <summary>
		/// Records the part and end the builder piano will move, and highlights only that row and
		/// its matching end button.
		/// </summary>
		private void SelectRange(int index, bool low) {
			_selectedPart = index;
			_settingLow = low;
			for (int i = 0; i < _partRanges.Count; i++) {
				var range = _partRanges[i];
				range.Root.EnableInClassList("selected", i == index);
				range.Low.EnableInClassList("selected", i == index && low);
				range.High.EnableInClassList("selected", i == index && !low);
			}
		}

		/// <summary>Set the selected range's boundary at that key; resizing swaps the adjacent key between ranges.</summary>
		private void SetSelectedEnd(int pitch) {
			// Covers an empty builder, where _selectedPart is 0 but no rows exist.
			if (_selectedPart >= _partRanges.Count) return;
			SynthBuilderPart part = _builder.Parts[_selectedPart];
			// Pressing a key already at one end only switches to setting that end: with keys
			// 48–60, pressing 60 selects the high end and moves nothing.
			if (pitch == part.KeyLow || pitch == part.KeyHigh) {
				SelectRange(_selectedPart, pitch == part.KeyLow);
				return;
			}
			_builder.SetEnd(part, _settingLow, pitch);
			_builderDirty = true;
			// Runs the row's UpdatePartHeading, which resyncs its sliders and marks the preview
			// stale.
			_partRanges[_selectedPart].Select();
		}

		/// <summary>
		/// Edit one part in its own engine's language.
		/// </summary>
		private VisualElement PatchEditor(SynthEngineDescriptor engine, SynthBuilderPart part, int partIndex,
			Label heading, bool readOnly = false
		) {
			// DX7 parts use the dedicated DX7 editor; it allows editing only when not read-only
			// and a builder part index exists.
			if (engine.Kind == SynthEngineKind.Dx7) {
				Dx7EditorView view = new Dx7EditorView(Dx7EditorState.Open(
					new[] { Dx7Voice.FromPatch(part.Patch) }, 0, part.SourceName,
					!readOnly && partIndex >= 0));
				view.StateChanged += changed => {
					if (partIndex < 0) return;
					SynthPatchValues values = changed.Voice.ToPatch();
					// Diffs the edited voice against the part's current values and applies only
					// changed parameters through SetParam, which also updates the live preview one
					// parameter at a time.
					for (int i = 0; i < values.Values.Count; i++) {
						if (part.Patch.Values[i] != values.Values[i]) SetParam(part, partIndex, engine.Parameters[i], i, values.Values[i]);
					}
					part.Patch.Name = values.Name;
					part.Patch.Dx7NameBytes = values.Dx7NameBytes;
					part.SourceName = values.Name;
					part.PatchDirty = true;
					_builderDirty = true;
					heading.text = part.SourceName;
					RefreshBuilderState();
				};
				return view;
			}

			// Every other engine gets a generic editor: a name field, file actions, and one
			// foldout per parameter group built from the engine's parameter list.
			VisualElement editor = new VisualElement { name = "synth-patch-editor" };
			TextField name = new TextField(engine.Name + " sound name") {
				value = part.Patch.Name,
				maxLength = engine.MaxNameLength
			};
			Label problem = Text("");
			VisualElement fileActions = new VisualElement { style = { flexDirection = FlexDirection.Row, flexWrap = Wrap.Wrap } };
			fileActions.Add(Outlined("Export patch", () => ExportPatch(engine, part.Patch, problem)));
			// Reset is offered only for editable builder parts and redraws the whole builder
			// afterwards.
			if (!readOnly && partIndex >= 0) fileActions.Add(Outlined("Reset", () => {
				part.ResetPatch();
				ShowBuilder(_builder);
			}));
			name.RegisterValueChangedCallback(e => {
				part.Patch.Name = e.newValue ?? "";
				part.SourceName = part.Patch.Name;
				part.PatchDirty = true;
				heading.text = part.SourceName;
				RefreshBuilderState();
			});
			name.SetEnabled(!readOnly);
			editor.Add(name);
			editor.Add(fileActions);
			editor.Add(problem);
			// Parameters are paired with their position before grouping, because patch values are
			// stored by that position, not by group.
			foreach (IGrouping<string, (SynthEngineParameter Parameter, int Index)> group in engine.Parameters
				.Select((p, i) => (Parameter: p, Index: i)).GroupBy(t => t.Parameter.Group)
			) {
				// Whether a group starts open is decided by the engine.
				Foldout foldout = new Foldout { text = group.Key, value = engine.OpensGroup(group.Key) };
				foldout.AddToClassList("synth-patch-group");
				// Read-only disables a group's contents but leaves the foldout itself openable.
				foldout.contentContainer.SetEnabled(!readOnly);
				foreach ((SynthEngineParameter parameter, int index) in group) {
					if (parameter.Choices != null) {
						// A parameter with choices stores the chosen index as its value.
						DropdownField choice = new DropdownField(parameter.Label, parameter.Choices.ToList(), part.Patch.Values[index]);
						choice.RegisterValueChangedCallback(_ => SetParam(part, partIndex, parameter, index, choice.index));
						foldout.Add(choice);
					} else {
						SliderInt value = new SliderInt(parameter.Label + (parameter.Unit == null ? "" : " (" + parameter.Unit + ")"),
							parameter.Min, parameter.Max) { value = part.Patch.Values[index], showInputField = true };
						value.RegisterValueChangedCallback(e => SetParam(part, partIndex, parameter, index, e.newValue));
						foldout.Add(value);
					}
				}
				editor.Add(foldout);
			}
			if (engine.Credit != null) editor.Add(Text(engine.Credit));
			return editor;
		}

		/// <summary>
		/// An ArgumentException from writing is shown as the problem; after saving, the text is
		/// cleared if the save reported success or the device can save bytes at all, and otherwise
		/// says saving is not available.
		/// </summary>
		private static void ExportPatch(SynthEngineDescriptor engine, SynthPatchValues patch, Label problem) {
			byte[] bytes;
			try {
				bytes = SynthPatchPackage.WriteBytes(engine, patch);
			} catch (ArgumentException e) {
				problem.text = e.Message;
				return;
			}
			problem.text = Admin.FileDownload.SaveBytes(SynthPatchPackage.FileName(patch), bytes) || Admin.FileDownload.CanSaveBytes
				? "" : "Saving files is not available on this device.";
		}

		/// <summary>Pick one patch file, refusing anything too large to be one.</summary>
		private static void PickPatchFile(Label status, Action<byte[]> picked) {
			// The device check comes before the picker; a cancelled pick or a missing file returns
			// without a message.
			if (!FileBrowser.Instance.canOpenFile) {
				status.text = "Opening files is not available on this device.";
				return;
			}
			string path = FileBrowser.Instance.OpenSingleFile("Open a Chordzy patch file", "", "", SynthPatchPackage.Extension.TrimStart('.'));
			if (string.IsNullOrEmpty(path)) return;
			FileInfo file = new FileInfo(path);
			if (!file.Exists) return;
			// Files over 256 KiB, 262144 bytes, are refused before any bytes are read.
			if (file.Length > 256 * 1024) {
				status.text = "This file is too large to be a Chordzy patch.";
				return;
			}
			picked(File.ReadAllBytes(path));
		}

		/// <summary>
		/// Reads the package into an engine and patch and adds it as a new part; a malformed file
		/// leaves the builder unchanged and shows the message. Success follows the Add a sound
		/// path: select the new part, give an empty builder name the part's name, and redraw.
		/// </summary>
		private void OpenPatch(Label status) {
			PickPatchFile(status, bytes => {
				try {
					(SynthEngineDescriptor engine, SynthPatchValues patch) = SynthPatchPackage.Read(bytes);
					_builder.AddEnginePart(engine, patch);
				} catch (ArgumentException e) {
					status.text = e.Message;
					return;
				}
				_selectedPart = _builder.Parts.Count - 1;
				if (string.IsNullOrWhiteSpace(_builder.Name)) _builder.Name = _builder.Parts[^1].SourceName;
				_builderDirty = true;
				ShowBuilder(_builder);
			});
		}

		/// <summary>Signed in, the file becomes one of this account's synthesizers.</summary>
		private void UploadPatch(Label status) {
			PickPatchFile(status, bytes => UploadPatch(bytes, status).Forget());
		}

		private async UniTask UploadPatch(byte[] bytes, Label status) {
			status.text = "Uploading…";
			try {
				// The file bytes are decoded as UTF-8 text and sent; on success the created
				// synthesizer's page opens.
				InstrumentSynthesizer synth = await Requests.UploadSynthPatch(System.Text.Encoding.UTF8.GetString(bytes));
				Tune.Navigator.OpenDeepLink(Page.GetTuneDeepLink(synth.Id));
			} catch (Exception e) {
				status.text = "Could not upload it: " + e.Message;
			}
		}

		/// <summary>
		/// Updates the model, then pushes the value as stored in the patch to the live preview
		/// under the same section id LoadPreview gave it, so most changes sound at once without a
		/// rebuild; parameters that rewire the engine mark the preview stale instead.
		/// </summary>
		private void SetParam(SynthBuilderPart part, int partIndex, SynthEngineParameter parameter, int index, int value) {
			part.SetParam(parameter.Id, value);
			_builderDirty = true;
			_preview?.SetEngineParam(PreviewFileId(partIndex, part), index, part.Patch.Values[index]);
			if (SynthExcitation.Rewires(part.Engine, index)) _previewStale = true;
			RefreshBuilderState();
		}

		/// <summary>
		/// Applies a structural edit and redraws everything, so row indices and closures match the
		/// new part list.
		/// </summary>
		private void Change(Action edit) {
			edit();
			_builderDirty = true;
			ShowBuilder(_builder);
		}

		/// <summary>
		/// Offers the stashed state; resuming keeps it marked dirty so leaving again stashes it
		/// again, while discarding starts an empty builder.
		/// </summary>
		private void ShowResume() {
			_body.Clear();
			_body.Add(Title("Unsaved changes"));
			_body.Add(Text("You left \"" + (string.IsNullOrWhiteSpace(_unsaved.Name) ? "a new synthesizer" : _unsaved.Name) + "\" without saving it."));
			_body.Add(Action("Resume editing", () => {
				SynthBuilderState resume = _unsaved;
				_unsaved = null;
				_builderDirty = true;
				ShowBuilder(resume);
			}));
			_body.Add(Action("Discard it", () => {
				_unsaved = null;
				ShowBuilder(new SynthBuilderState());
			}));
		}

		private static string PreviewFileId(int index, SynthBuilderPart part) {
			// Engine parts get an id made from their builder index; file parts use their source
			// file id. LoadPreview and SetParam both call this, so the ids agree.
			return part.Engine == null ? part.SourceFileId : "synth-preview-engine-" + index;
		}


		/// <summary>
		/// Play the sound being made, built from the parts as they stand in the builder.
		/// </summary>
		private async UniTask LoadPreview() {
			// The incremented value identifies this load; any later load or dispose makes it
			// stale.
			int version = ++_previewVersion;
			_previewStale = false;
			InstrumentSynthesizer synth = new InstrumentSynthesizer {
				Id = "synth-preview",
				Name = _builder.Name,
				InstrumentCategory = _builder.Category
			};
			Dictionary<string, InstrumentSynthFile> files = Catalog().ToDictionary(f => f.Id);
			// Each section's Order is its part's position when sorted by lowest key: parts
			// starting at 60, 36 and 48 get orders 2, 0 and 1.
			List<SynthBuilderPart> ordered = _builder.Parts.OrderBy(p => p.KeyLow).ToList();
			for (int i = 0; i < _builder.Parts.Count; i++) {
				SynthBuilderPart part = _builder.Parts[i];
				// Engine parts become in-memory patch files and file parts are looked up in the
				// catalog; a part matching neither is left out of the preview.
				InstrumentSynthFile file = part.Engine != null
					? (SynthEngineDescriptor.For(part.Engine) is { } engine
						? new InstrumentSynthFile {
							Id = PreviewFileId(i, part),
							Name = part.SourceName,
							FileName = "preview",
							Extension = "patch",
							EngineKind = engine.Kind,
							FormatVersion = engine.SchemaVersion,
							PatchId = "preview",
							PatchValues = part.Patch,
							InstrumentCategory = _builder.Category
						} : null)
					: (files.TryGetValue(part.SourceFileId, out InstrumentSynthFile catalogFile) ? catalogFile : null);
				if (file == null) continue;
				synth.Sections.Add(new InstrumentSynthSection {
					Id = synth.Id + "-" + i,
					SynthId = synth.Id,
					Order = (ushort)ordered.IndexOf(part),
					SynthFileId = file.Id,
					SynthFile = file,
					MinSemitone = part.KeyLow,
					MaxSemitone = part.KeyHigh,
					Transpose = part.Transpose,
					VelocityLow = part.VelocityLow,
					VelocityHigh = part.VelocityHigh,
					Gain = part.Gain
				});
			}
			// The old preview is dropped before the await, so the pianos play nothing while the
			// new one loads; with no playable sections nothing is loaded.
			_preview?.Dispose();
			_preview = null;
			if (synth.Sections.Count == 0) return;
			try {
				Synthesizer loaded = await Synthesizer.CreateSynth(Tune, synth.Id, synth);
				if (version != _previewVersion) {
					loaded.Dispose();
					return;
				}
				_preview = loaded;
			} catch (Exception e) {
				ZContexts.Warning(Log, e, "[SYNTH] builder preview failed");
				// A failed load leaves the builder state untouched and only reports that playback
				// failed.
				if (_builderStorage != null) _builderStorage.text = "This device could not play every part; your changes are kept.";
			}
		}

		private void SignInToSave() {
			// Dirty edits are stashed so the builder route can offer to resume them when sign-in
			// returns to it.
			if (_builderDirty) _unsaved = _builder;
			Tune.Preferences.AfterLoginReturnTo = Tune.Sitemap.GetPage<SynthesizersPage>().GetTuneDeepLink("new");
			Tune.Navigator.OpenPage<AuthPage, LoginAuthPage>();
		}

		private async UniTask Save(Label status) {
			// Problem is checked again here, and for builds that need stored sound the storage
			// status is fetched afresh before saving.
			if (_builder.Problem() is { } problem) {
				status.text = problem;
				return;
			}
			status.text = "Saving…";
			try {
				if (!_builder.WrapsCatalogFile && !_builder.UsesSections
					&& (await Requests.GetStorageStatus()) == "Unavailable"
				) {
					status.text = "Sound storage is not configured on this server.";
					return;
				}
				InstrumentSynthesizer saved = await Requests.SaveBuilt(_builder);
				// The dirty flag and stash are cleared before navigating, so HandleDeepLink does
				// not stash the saved state.
				_builderDirty = false;
				_unsaved = null;
				SynthClient.RecordEngine(_builder.Parts.Select(p => p.Engine), "saved");
				ZContexts.Information(Log, "[SYNTH] saved {id}", saved.Id);
				Tune.Navigator.OpenDeepLink(Page.GetTuneDeepLink(saved.Id));
			} catch (Exception e) {
				status.text = "Could not save: " + e.Message;
			}
		}

		/// <summary>Every semitone from C1 to B7: seven octaves, wide enough to start from the bottom.</summary>
		private VisualElement BuilderPiano() {
			ScrollView scroll = new ScrollView(ScrollViewMode.Horizontal) { name = "synth-keyboard-scroll" };
			scroll.AddToClassList("synth-keyboard-scroll");
			// Octaves 1 to 7 give pitches 24 (C1) to 107 (B7); builder mode makes presses move
			// range ends.
			VisualElement keyboard = Piano("synth-keyboard", 1, 7, builder: true);
			keyboard.AddToClassList("synth-builder-piano");
			scroll.Add(keyboard);
			return scroll;
		}

		/// <summary>
		/// Every key sounds on pointer down, so what a learner plays is what they hear. While the builder
		/// owns the screen the same press also moves the part range end the learner selected; playing from
		/// somewhere else never changes what they made.
		/// </summary>
		private VisualElement Piano(string name, int firstOctave, int lastOctave, bool builder = false) {
			VisualElement root = new VisualElement { name = name };
			root.AddToClassList("synth-listen-keyboard");
			for (int octave = firstOctave; octave <= lastOctave; octave++) {
				// Octave groups ignore picking so presses land on the keys rather than the group.
				VisualElement group = new VisualElement { pickingMode = PickingMode.Ignore };
				group.AddToClassList("synth-listen-octave");
				root.Add(group);
				AddKeys(group, octave, false, builder);
				AddKeys(group, octave, true, builder);
			}
			return root;
		}

		/// <summary>White keys first then black ones laid over them; only positions differ between the two passes.</summary>
		private void AddKeys(VisualElement group, int octave, bool black, bool builder) {
			int white = 0;
			for (int semitone = 0; semitone < 12; semitone++) {
				// Semitones 1, 3, 6, 8 and 10 are the black keys; white counts the white keys seen
				// so far, including the current one.
				bool isBlack = semitone is 1 or 3 or 6 or 8 or 10;
				if (!isBlack) white++;
				if (isBlack != black) continue;
				// Pitch is (octave + 1) * 12 + semitone, so C4 is 60 and C1 is 24.
				int pitch = (octave + 1) * 12 + semitone;
				Button key = new Button { name = $"synth-key-{pitch}", text = semitone == 0 ? $"C{octave}" : "" };
				key.AddToClassList("synth-listen-key");
				key.AddToClassList(black ? "synth-listen-black" : "synth-listen-white");
				// White keys sit in sevenths: the third white key, E, starts at 2 × 14.29 =
				// 28.57%. A black key is 10% wide and centred on the boundary after the white keys
				// counted so far: C# has one white key before it, so it starts at 14.29 − 5 =
				// 9.29%.
				key.style.left = Length.Percent(black ? white * (100f / 7f) - 5f : (white - 1) * (100f / 7f));
				key.style.width = Length.Percent(black ? 10f : 100f / 7f);

				// Per-key state shared by the handlers below: the pointer holding the key, a press
				// counter that cancels earlier asynchronous plays, and the preview that started
				// the current note.
				int? heldPointer = null;
				int press = 0;
				Synthesizer sounding = null;
				key.RegisterCallback<PointerDownEvent>(evt => {
					// Only the primary button may play or select, and one pointer holds one note per key.
					if (evt.button != 0 || heldPointer.HasValue) return;
					heldPointer = evt.pointerId;
					// In builder mode the press edits the selected range before it sounds.
					if (builder) SetSelectedEnd(pitch);
					int currentPress = ++press;
					LoadBuilderPreviewThenPlay(currentPress).Forget();
				}, TrickleDown.TrickleDown);
				// Each way a pointer can stop holding the key goes through Release, which ignores
				// any pointer other than the holder.
				key.RegisterCallback<PointerUpEvent>(evt => Release(evt.pointerId), TrickleDown.TrickleDown);
				key.RegisterCallback<PointerLeaveEvent>(evt => Release(evt.pointerId));
				key.RegisterCallback<PointerCancelEvent>(evt => Release(evt.pointerId));
				key.RegisterCallback<PointerCaptureOutEvent>(evt => Release(evt.pointerId));
				// A gamepad's confirm button arrives as a submit and has no release; hold it for a beat.
				key.RegisterCallback<NavigationSubmitEvent>(_ => PlayFromNavigation().Forget());
				// A key removed from the panel while held, as on a redraw, releases its note.
				key.RegisterCallback<DetachFromPanelEvent>(_ => {
					if (heldPointer != null) Release(heldPointer.Value);
				});

				async UniTask LoadBuilderPreviewThenPlay(int currentPress) {
					// A stale builder preview is rebuilt before playing; after the await, a newer
					// press or release, or the key leaving the panel, cancels this play.
					if (builder && _previewStale) await LoadPreview();
					if (currentPress != press || key.panel == null) return;
					sounding = _preview;
					sounding?.PressNote(pitch, 0);
				}

				async UniTask PlayFromNavigation() {
					// Submits are ignored while the key is already held by a pointer or an earlier
					// submit.
					if (heldPointer != null) return;
					heldPointer = SubmitPointer;
					int currentPress = ++press;
					await LoadBuilderPreviewThenPlay(currentPress);
					await UniTask.Delay(SubmitHoldMilliseconds);
					Release(SubmitPointer);
				}

				// Bumping press cancels any play still loading; the note is released only if the
				// preview that started it is still current, since a replaced preview has already
				// been disposed.
				void Release(int pointerId) {
					if (heldPointer != pointerId) return;
					heldPointer = null;
					press++;
					if (sounding == _preview) sounding?.ReleaseNote(pitch);
					sounding = null;
				}
				group.Add(key);
			}
		}

		/// <summary>
		/// Bumps the version so in-flight loads discard their results, then disposes the current
		/// preview.
		/// </summary>
		private void DisposePreviews() {
			_previewVersion++;
			_preview?.Dispose();
			_preview = null;
		}

		/// <summary>
		/// Draws the note and its links, then also asks the navigator to open the sound editor web
		/// page straight away.
		/// </summary>
		private void ShowSoundFontEditorNote() {
			_body.Clear();
			_body.Add(Title("Sound editor"));
			_body.Add(Text("The sound editor runs on synth-site.example: upload your own samples, place them on the keyboard and build a sound. The sounds you build appear here under Mine and play in every synthesizer."));
			_body.Add(Text("Private keeps your sound out of lists and searches; anyone who has its address can download it. Your raw samples are never published, only the sound you build from them."));
			VisualElement actions = new VisualElement();
			actions.AddToClassList("synth-actions");
			actions.Add(Action("Open the sound editor", () => Tune.Navigator.OpenWebPage("/synthesizers/sound-font-editor")));
			actions.Add(Outlined("Build a synthesizer", () => OpenSegment("new")));
			_body.Add(actions);
			AddAllSynthesizersLink();
			Tune.Navigator.OpenWebPage("/synthesizers/sound-font-editor");
		}

		private void OpenSegment(string segment) {
			Tune.Navigator.OpenDeepLink(Tune.Sitemap.GetPage<SynthesizersPage>().GetTuneDeepLink(segment));
		}

		private void AddAllSynthesizersLink() {
			Label link = new Label("All synthesizers");
			link.AddToClassList("link");
			link.AddToClassList("synth-link");
			link.RegisterCallback<ClickEvent>(_ => Tune.Navigator.OpenDeepLink(Page.GetTuneDeepLink()));
			_body.Add(link);
		}

		private static Label Title(string text) {
			Label label = new Label(text);
			label.AddToClassList("h3");
			label.AddToClassList("title");
			return label;
		}

		private static Label Heading(string text) {
			Label label = new Label(text);
			label.AddToClassList("h4");
			label.AddToClassList("synth-heading");
			return label;
		}

		private static Label Text(string text) {
			Label label = new Label(text);
			label.AddToClassList("body");
			label.style.whiteSpace = WhiteSpace.Normal;
			return label;
		}

		private static Button Action(string text, Action onClick = null) {
			Button button = new Button(onClick);
			button.text = text;
			button.AddToClassList("btnTxt");
			button.AddToClassList("primaryMedBk");
			button.AddToClassList("btnBodyFont");
			return button;
		}

		private static Button Outlined(string text, Action onClick) {
			Button button = new Button(onClick);
			button.text = text;
			button.AddToClassList("synth-outlined");
			return button;
		}

		private static Button PatchFileAction(string name, string text, Action onClick) {
			Button button = Outlined(text, onClick);
			button.name = name;
			button.AddToClassList("synth-patch-file");
			return button;
		}

		private void OnDestroy() {
			// Disposes the preview and invalidates any preview load still in flight when the
			// screen is destroyed.
			DisposePreviews();
		}
	}
}
