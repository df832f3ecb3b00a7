using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IZ.Core.Data.Seeds;
using MessagePack;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// Shared synthesizer rules (normative): release limits, canonical ids,
    /// fork copy-on-write, edit/link/immutable access.
    /// 102 §18.3–§18.4.
    /// </summary>
    public static class SynthRules
    {
        /// <summary>
        /// Both section and zone validation and VoiceBudgets refuse more parts than this.
        /// </summary>
        public const int MaxParts = 4;
        public const int MaxSynthsPerUser = 50;
        public const int MaxSoundFontsPerUser = 20;
        /// <summary>
        /// 512 MiB, i.e. 512 × 1024 × 1024 bytes.
        /// </summary>
        public const long MaxFileBytesPerUser = 536_870_912;
        public const int GalleryPageSize = 24;
        public const string UserPackage = "Custom";

        /// Package stamped on an uploaded sound (SF3 fallback included) in
        /// every listing/detail: immutable and, when playable-unstored,
        /// selectable in place (108 §6.2). Deliberately NOT in
        /// <see cref="Packages"/>: a user can't CREATE into it.
        public const string UploadedPackage = "Uploaded";
        public const string ImmutableSource =
            "This synthesizer can't be edited: rename it to customize your own copy.";
        public const int UploadedPageSize = 20;

        /// Preset rows an upload may hold, clamped uniformly to every
        /// fingerprint at ingest so two engines built independently agree on
        /// WHICH presets are indexed (108 §6.2).
        public const int MaxUploadPresets = 512;
        public const int MaxUploadedFilesPerUser = 50;

        /// <summary>
        /// The full v4 descriptor contract BEHIND
        /// <see cref="Supports(InstrumentSynthFile)"/>, 108 §11.3: the
        /// single authority for the v3↔v4 boundary, every version except the
        /// one spec-allowed v3 read fallback, and the weighting every caller
        /// inherits (`RequireEngineContract`): listings and the editor text
        /// filter on <see cref="Supports(InstrumentSynthFile)"/> (include),
        /// while engine playback NEVER excludes — an unsupported version is a
        /// LOUD `SynthEngineUnsupportedBuild`, so "hide" is spelled out here
        /// to stop two callers weighting it differently.
        /// <para/>
        /// Contract `2` (every v4 synthesizer response) adds nothing to v3
        /// under v3's own release rules, so this accepts v3 + v4: a same-v3
        /// install must PLAY a v4 response or the boundary reads as a data
        /// break (102 §21 ladder requires a configured v3 same-version
        /// peer). Everything those semantics never had — the `v` field, SF4
        /// stamps, wizard/draft-queue edits — shapes requests and lives in
        /// Maintenance behind the same constant.
        /// </summary>
        public const int SoundFontParserVersion = 1;

        /// <summary>
        /// Validate refuses a Sections payload whose revision is below this value.
        /// </summary>
        public const int EngineContract = 2;
        public const string UpdateRequired =
            "This sound needs the latest Chordzy app: update to use it.";
        /// <summary>Upper bound of a section's linear gain; a gain below 0
        /// is refused.</summary>
        public const float MaxSectionGain = 4f;

        /// Encoded JSON bytes of a patch body (112 §3.5 guardrails).
        public const int MaxPatchBytes = 256 * 1024;

        /// Hard ceiling on one synth's total polyphony (112 §4.4): the
        /// engines' voice pools budget up to this.
        public const int MaxVoicesPerSynth = 32;

        /// Company-owned manual patches a user may have (112 §4.1).
        public const int MaxPatchesPerUser = 200;

        #region Canonical uploader (10 §16.2 / 102 §18.4)

        /// <summary>"sa-" + the first 40 hex digits: the album-art /
        /// preset-image derivation; one per content (10 §16.2).</summary>
        public static string CanonicalAssetId(string sha256Hex) =>
            "sa-" + sha256Hex.Substring(0, 40);

        /// <summary>"uf-" + sha-40 + preset address, not ids: the one
        /// non-sound row of the pair (102 §18.4).</summary>
        public static string CanonicalFileId(string sha256Hex, int bank, int preset) =>
            "uf-" + sha256Hex.Substring(0, 40) + "-" + bank + "-" + preset;

        /// <summary>"us-" + sha-40 + preset address: one per file + preset,
        /// holding the uploader's single membership (102 §18.4).</summary>
        public static string CanonicalSynthId(string sha256Hex, int bank, int preset) =>
            "us-" + sha256Hex.Substring(0, 40) + "-" + bank + "-" + preset;

        /// <summary>
        /// "uc-" + the first 40 hex digits + bank and preset; like the sibling ids, a hash shorter
        /// than 40 characters throws.
        /// </summary>
        public static string CanonicalSectionId(string sha256Hex, int bank, int preset) =>
            "uc-" + sha256Hex.Substring(0, 40) + "-" + bank + "-" + preset;

        /// <summary>The provenance SF3 owns, byte-identical to its
        /// canonical_storage_key (102 §18.4).</summary>
        public static string CanonicalStorageKey(string sha256Hex) =>
            "media/editorial/quarantine/synths/" + sha256Hex + ".sf2";

        /// <summary>Lossless when sha256 survives end-to-end, hence
        /// `uploads/{sha256}` rather than SF3's editorial-name pattern
        /// (102 §18.4): a Link-shared upload stays readable.</summary>
        public static string CanonicalFileName(string sha256Hex) =>
            "uploads/" + sha256Hex;

        #endregion

        /// <summary>The name a customized copy is saved under: 1–128
        /// characters after trimming and, ignoring case and whitespace,
        /// different from the source's name.</summary>
        public static string ForkName(string name, string sourceName)
        {
            // A null name is treated as empty and refused by the length check.
            var trimmed = (name ?? "").Trim();
            if (trimmed.Length < 1 || trimmed.Length > 128)
                throw new ArgumentException("Name must contain 1–128 characters.");
            // Both names are collapsed to single-space form before the case-insensitive compare,
            // so "My  Piano" and "my piano" count as the same name.
            if (string.Equals(NormalizedName(trimmed), NormalizedName(sourceName),
                    StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Choose a different name to customize this synthesizer.");
            return trimmed;
        }

        /// <summary>Read-only for guests and deleted synthesizers, Edit for
        /// the owner, Customize (copy on write) for everyone else.</summary>
        public static SynthEditMode EditModeFor(InstrumentSynthesizer synth, string uid, bool realUser)
        {
            // A guest, a missing uid or a deleted synthesizer is read-only even for its owner.
            if (!realUser || uid == null || synth.DeletedAt != null)
                return SynthEditMode.ReadOnly;
            // An ownerless synthesizer never opens in Edit mode; any real user gets Customize.
            return synth.UserId != null && synth.UserId == uid
                ? SynthEditMode.Edit
                : SynthEditMode.Customize;
        }

        /// <summary>An ownerless membership created for an uploaded sound.</summary>
        public static bool IsUploadMembership(InstrumentSynthesizer synth) =>
            synth.UserId == null && synth.Origin == SynthOrigin.Uploaded;

        /// <summary>The package label shown for a synthesizer: uploaded,
        /// the caller's own, or none.</summary>
        public static string OwnershipLabel(InstrumentSynthesizer synth, string uid)
        {
            // The upload check runs first, so an ownerless upload gets the Uploaded label for
            // every caller.
            if (IsUploadMembership(synth)) return UploadedPackage;
            return synth.UserId != null && synth.UserId == uid ? UserPackage : null;
        }

        /// <summary>Every section has a supported file; a SoundFont file also
        /// needs raw SoundFont playback, a web id or an uploaded asset.</summary>
        public static bool PlayableBy(InstrumentSynthesizer synth, bool rawSoundFont) =>
            synth.Sections.Count > 0 &&
            synth.Sections.All(s => s.SynthFile != null && Supports(s.SynthFile)
                && (EngineOf(s.SynthFile) != SynthEngineKind.SoundFont || rawSoundFont
                    || !string.IsNullOrEmpty(s.SynthFile.WebId)
                    || !string.IsNullOrEmpty(s.SynthFile.CanonicalAssetId)));

        /// <summary>A fork's copy: <c>"My " + source name</c>, capped to the
        /// release 128-character limit (102 §14.4; same rule used by the
        /// share view).</summary>
        public static string SuggestedForkName(string sourceName)
        {
            var suggested = "My " + NormalizedName(sourceName);
            // "My " plus a long name is cut to exactly 128 characters, the same limit ForkName
            // enforces.
            return suggested.Length <= 128 ? suggested : suggested.Substring(0, 128);
        }

        /// <summary>
        /// Case/whitespace-insensitive identity for the names Custom.* type ids
        /// expose (a synthesizer and its forks must not collide there). The
        /// settings' own StringCaseInsensitive margin is author-invariant, so the
        /// service enforces it; ids keep the plainer settings view.
        /// </summary>
        public static string NormalizedName(string name)
        {
            // Splitting with RemoveEmptyEntries drops leading, trailing and repeated whitespace;
            // null or all-whitespace input becomes an empty string.
            return string.Join(" ",
                (name ?? "").Split(new[] { ' ', '\t', '\r', '\n' },
                    StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>The release 128-character limits on the payload (102 §14.4);
        /// the service calls this so neither entry path can bypass it.</summary>
        public static void Validate(SynthInput input)
        {
            if (input == null) throw new ArgumentNullException(nameof(input));
            // Validation writes the trimmed name and description back into the input, so callers
            // see the trimmed values after this returns.
            input.Name = input.Name?.Trim() ?? "";
            input.Description = input.Description?.Trim();
            // Length is checked after trimming, so a name of only spaces becomes empty and is
            // refused.
            if (input.Name.Length < 1 || input.Name.Length > 128)
                throw new ArgumentException("Name must contain 1–128 characters.");
            if (input.Description?.Length > 512)
                throw new ArgumentException("Description must contain at most 512 characters.");
            if (!Enum.IsDefined(typeof(SynthVisibility), input.Visibility))
                throw new ArgumentException("Unknown visibility.");
            // The release OperationIdRequired limits: OperationId param (102 §14.4).
            if (input.OperationId != null &&
                (input.OperationId.Trim().Length < 1 || input.OperationId.Trim().Length > 64))
                throw new ArgumentException("An operation id has 1–64 characters.");
            // Without Sections, only a non-blank single file id is required and the engine
            // contract check never runs.
            if (input.Sections == null)
            {
                // The wizard-era single-file shape stays decodable; a
                // current client sends Sections, not this (112 §5.4).
                if (string.IsNullOrWhiteSpace(input.SynthFileId))
                    throw new ArgumentException("A synthesizer requires exactly one sound file.");
                return;
            }
            // Sections from a client below the engine contract (or without a
            // contract) are refused outright (112 §5.4).
            if (input.InputRevision is null or < SynthRules.EngineContract) throw new ArgumentException(SynthRules.UpdateRequired);
            ValidateSections(input.Sections);
        }

        /// <summary>112 §4.3: each variable-cost part gets an equal share of
        /// <see cref="MaxVoicesPerSynth"/>, capped at its engine's
        /// MaxVoices; the remainder goes to the earliest variable parts.
        /// SoundFont parts get no budget.</summary>
        public static int[] VoiceBudgets(IReadOnlyList<SynthEngineKind> kinds)
        {
            if (kinds is not { Count: >= 1 and <= MaxParts })
                throw new ArgumentException("Choose between one and four parts.");
            // Whenever the loop reaches a variable part, this count is at least one, so the
            // division below never divides by zero; an all-SoundFont list returns all zeros.
            var variable = kinds.Count(k => k != SynthEngineKind.SoundFont);
            var remainder = 0;
            var budgets = new int[kinds.Count];
            // Each variable part gets MaxVoicesPerSynth / variable, and the first
            // MaxVoicesPerSynth % variable of them get one more; remainder only advances on
            // variable parts because SoundFont parts skip the loop body first. With three variable
            // parts, 32 / 3 = 10 and 32 % 3 = 2, so they get 11, 11 and 10 before each is capped
            // at its engine's MaxVoices.
            for (var s = 0; s < kinds.Count; s++)
            {
                // SoundFont parts keep a budget of 0 and take nothing from the shared 32.
                if (kinds[s] == SynthEngineKind.SoundFont) continue;
                var descriptor = SynthEngineDescriptor.For(kinds[s])
                    ?? throw new NotSupportedException(UpdateRequired);
                budgets[s] = Math.Min(descriptor.MaxVoices,
                    MaxVoicesPerSynth / variable + (remainder++ < MaxVoicesPerSynth % variable ? 1 : 0));
            }
            return budgets;
        }

        /// <summary>Within-engine patch identity (112 §4.2): kind + schema
        /// version + digest (110 §4.4), never a cross-engine namespace.</summary>
        public static string PatchId(SynthEngineKind kind, int schemaVersion, string digest) =>
            "sp-" + ((int)kind).ToString(CultureInfo.InvariantCulture) + "-"
            + schemaVersion.ToString(CultureInfo.InvariantCulture) + "-" + digest[..40];

        /// <summary>One file per (owner, patch) (112 §4.1, 110 §4.2): the edit
        /// path upserts by this id rather than accumulating a v3 file per
        /// edit (183 §4 step 4).</summary>
        public static string PatchFileId(string userId, string patchId)
        {
            // The id is the first 30 hex digits of SHA-256 over "userId/patchId", so the same
            // owner and patch always map to the same file id.
            using var hasher = SHA256.Create();
            return "pf-" + SoundFontRules.Hex(hasher.ComputeHash(
                Encoding.UTF8.GetBytes(userId + "/" + patchId))).Substring(0, 30);
        }

        /// <summary>Absent engine = SoundFont (110 §1.2: every pre-contract-2
        /// upgrade and membership row IS SoundFont).</summary>
        public static SynthEngineKind EngineOf(InstrumentSynthFile file) =>
            file.EngineKind ?? SynthEngineKind.SoundFont;

        /// <summary>True for more than one section, or for a SoundFont (or
        /// file-less) section that sets a key range, velocities, transpose or
        /// a non-unity gain.</summary>
        public static bool NeedsEngineContract(InstrumentSynthesizer synth) =>
            synth.Sections.Count > 1 ||
            synth.Sections.Any(s => (s.SynthFile is null
                || EngineOf(s.SynthFile) == SynthEngineKind.SoundFont)
                && (s.MinSemitone is not null || s.MaxSemitone is not null
                    || s.VelocityLow is not null || s.VelocityHigh is not null
                    || s.Transpose != 0 || s.Gain is not null and not 1f));

        /// <summary>v4 accepts only SF2/SF3 fallback format v1 or any sine
        /// descriptor's supported schema (112 §6.1); the former v3 read
        /// fallback is the spec-allowed one exception to the boundary.</summary>
        public static bool Supports(InstrumentSynthFile file)
        {
            var engine = EngineOf(file);
            // A SoundFont file with no format version is read as the current parser version, so it
            // always passes; only a stamped version above 1 is refused.
            if (engine == SynthEngineKind.SoundFont)
                // NULL is the pre-v4 rows the additive update can't stamp; it
                // must keep opening its presets indefinitely.
                return (file.FormatVersion ?? SoundFontParserVersion) <= SoundFontParserVersion;
            var descriptor = SynthEngineDescriptor.For(engine);
            return descriptor is not null && file.PatchId is not null
                && (file.FormatVersion ?? 0) == descriptor.SchemaVersion;
        }

        /// <summary>Part shape: one to four parts, none overlapping.</summary>
        public static void ValidateSections(IReadOnlyList<SynthSectionInput> sections)
        {
            if (sections is not { Count: >= 1 and <= MaxParts })
                throw new ArgumentException("Choose between one and four parts.");
            // Starting at -1 lets the first part begin at key 0.
            var lastHigh = -1;
            // Sorting by the low key makes the overlap check a single pass against the previous
            // part's high key; a null part sorts as key 0 and is then refused just below. The
            // caller's list itself keeps its order.
            foreach (var part in sections.OrderBy(p => p?.KeyLow ?? 0))
            {
                if (part is null || string.IsNullOrWhiteSpace(part.FileId))
                    throw new ArgumentException("Each part requires one sound.");
                // An absent low or high key means the full 0–127 range on that side.
                var low = part.KeyLow ?? 0;
                var high = part.KeyHigh ?? 127;
                if (low > high || high > 127)
                    throw new ArgumentException("Part key ranges must be within 0–127 with the lower key first.");
                // Rejected, not truncated: two same-address parts are one song by two
                // timbres — stacking (audio:42), never what the author built by accident.
                if (low <= lastHigh)
                    throw new ArgumentException("Part key ranges must not overlap.");
                var velocityLow = part.VelocityLow ?? 0;
                var velocityHigh = part.VelocityHigh ?? 127;
                if (velocityLow > velocityHigh || velocityHigh > 127)
                    throw new ArgumentException("Part velocities must be within 0–127 with the lower first.");
                if (part.Transpose is < -48 or > 48)
                    throw new ArgumentException("Transpose must be within −48–48 semitones.");
                // NaN fails every comparison, so the range pattern alone would let it through; the
                // explicit NaN and infinity checks close that. An absent gain checks as 0 and
                // passes.
                if (part.Gain is < 0 or > SynthRules.MaxSectionGain || float.IsNaN(part.Gain ?? 0f)
                    || float.IsInfinity(part.Gain ?? 0f))
                    throw new ArgumentException(
                        $"Part gain must be within 0–{SynthRules.MaxSectionGain}.");
                // Only parts that passed every check reach this point, so the next part is always
                // compared with a validated high key.
                lastHigh = high;
            }
        }

        /// <summary>The renderer's ONE scan (102 §18.2): the first section
        /// whose FULL resolved velocity resolution and key range contain
        /// the note: `(file index, clamped resolved key)`, or nil = silence.</summary>
        public static (int File, int Key)? Route(
            IReadOnlyList<InstrumentSynthSection> sections, int key, int velocity)
        {
            // The first part in list order that holds both the key and the velocity wins; no later
            // part is considered, so the order of the sections list decides the route.
            for (var i = 0; i < sections.Count; i++)
            {
                var part = sections[i];
                if (key < part.KeyLow || key > part.KeyHigh) continue;
                if (velocity < part.VelocityMin || velocity > part.VelocityMax) continue;
                // The transposed key is clamped to the MIDI range, so key 120 with a transpose of
                // +12 plays key 127, not 132.
                return (i, Math.Max(0, Math.Min(127, key + part.Transpose)));
            }
            // A note outside every part, by key or by velocity, routes to nothing and stays
            // silent.
            return null;
        }

        /// <summary>The same draft order the renderer and editor use:
        /// parts are non-overlapping, so ordering is total (102 §18.2).</summary>
        public static System.Collections.Generic.List<InstrumentSynthSection> Ordered(
            InstrumentSynthesizer synth) =>
            System.Linq.Enumerable.ToList(
                synth.Sections.OrderBy(s => s.Order).ThenBy(s => s.KeyLow));

        /// <summary>Part shape: one to four exact source presets ordered by key
        /// span; the current FluidSynth adapter assigns one MIDI channel per
        /// zone and cannot preserve velocity-layer fallback groups.</summary>
        public static void ValidateParts(List<SoundFontZoneInput> parts)
        {
            if (parts is not { Count: >= 1 and <= MaxParts })
                throw new ArgumentException("Choose between one and four parts.");
            var lastHigh = -1;
            foreach (var part in parts.OrderBy(p => p?.KeyLow ?? 0))
            {
                if (part is null || string.IsNullOrWhiteSpace(part.SourceFileId)
                    || part.SampleId != null)
                    throw new ArgumentException("Each part requires one source preset.");
                if (part.KeyLow > part.KeyHigh || part.KeyHigh > 127)
                    throw new ArgumentException("Part key ranges must be within 0–127 with the lower key first.");
                if (part.KeyLow <= lastHigh)
                    throw new ArgumentException("Part key ranges must not overlap.");
                if (part.Transpose is < -48 or > 48)
                    throw new ArgumentException("Transpose must be within −48–48 semitones.");
                lastHigh = part.KeyHigh;
            }
        }

        /// <summary>Share URL per 102 §18.1: the key travels in the fragment,
        /// which browsers don't send to the server.</summary>
        public static string ShareUrl(string id, string key) =>
            "/synthesizers/" + Uri.EscapeDataString(id)
            + (string.IsNullOrEmpty(key) ? "" : "#key=" + Uri.EscapeDataString(key));

        /// <summary>
        /// Zones are listed by Order; a zone without a source file shows the font's own name, and a
        /// transpose appears as " +12" or " -3", with none for 0.
        /// </summary>
        public static string Summary(SoundFont font) =>
            string.Join(" · ", font.Zones.OrderBy(z => z.Order).Select(z =>
                (z.SourceFile?.Name ?? font.Name) + " " + z.KeyLow + "–" + z.KeyHigh
                + (z.Transpose == 0 ? "" : " " + (z.Transpose > 0 ? "+" : "") + z.Transpose)));

        /// <summary>The editor's queued-entry label and the keyboard-accessible
        /// zone summary (102 §11.3): the wizard's entry carries no search hit
        /// and no database.</summary>
        public static string Summary(IEnumerable<SoundFontZoneInput> zones, Func<string, string> sourceName)
        {
            var text = string.Join(" · ", zones.Select(z =>
                sourceName(z.SourceFileId ?? z.SampleId ?? "")
                + " " + z.KeyLow + "–" + z.KeyHigh
                + (z.Transpose == 0 ? "" : " " + (z.Transpose > 0 ? "+" : "") + z.Transpose)));
            // 127 characters plus the ellipsis keep the label at 128 characters.
            return text.Length <= 128 ? text : text[..127] + "…";
        }

        /// <summary>The picker rows' secondary line is the FIRST part's source
        /// font (the database's own Zones.First() label); never the editor's
        /// derived play summary, which carries transpose notation.</summary>
        public static string CardSummary(InstrumentSynthesizer synth) =>
            synth.Sections.FirstOrDefault()?.SynthFile?.Name ?? "";

        /// <summary>The FULL gate (102 §18.3) for one file: availability =
        /// link possession is the design's accepted trade-off.</summary>
        public static bool FileAllowedFor(SynthVisibility synthVisibility,
            InstrumentSynthFile file, string callerId) =>
            // A web file presented WITHOUT listing context cannot be proven
            // public-and-stocked: a direct id enumeration must not open Packaged
            // presets (write 00 §2.9). Callers holding the listed set name it.
            FileAllowedFor(synthVisibility, file, callerId,
                false);

        /// <summary>The synthesizer's own visibility applies to its files: a
        /// Private synthesizer's sound never loads for anyone but the owner,
        /// whatever the file's own visibility says.</summary>
        public static bool FileAllowedFor(SynthVisibility synthVisibility, InstrumentSynthFile file,
            string callerId, bool inPublicCatalog, bool holdsUpload = false)
        {
            // A deleted file or a visibility value outside the enum is refused before any
            // ownership test, so no later branch can open it.
            if (file.DeletedAt != null ||
                !Enum.IsDefined(typeof(SynthVisibility), synthVisibility)) return false;
            // An uploaded sound (107 §4.3 / 109 §1): three cases only.
            // Sharing is by SYNTHESIZER link alone: file.visibility stays
            // Private for an uploaded file, so the caller's own sound and
            // Public opening would otherwise be shut (09 §9).
            if (file.CanonicalAssetId != null) return holdsUpload
                // Private = this file's edits stay their own: playable and
                // store-exempt, exactly as the wizard-era Custom file is for
                // the editor (109 §5.3 override). Link/Public gate on the
                // synthesizer's visibility, which `Ours` already proved.
                && synthVisibility == SynthVisibility.Private;
            // Packaged files open only inside a public catalog entry (write 00 §2.9):
            // availability is a default on presets, not a shortcut around the gate.
            // A Public file containing a Packaged preset itself stays non-public.
            if (file.UserId == null) return inPublicCatalog && !string.IsNullOrEmpty(file.WebId);
            // A Public file owned by any user renders for every caller and every synthesizer
            // visibility.
            if (file.Visibility == SynthVisibility.Public) return true;
            // From here it is caller-owned. A file the owner PUBLISHED is the
            // caller's own bytes, so their own listing includes it. The share
            // branch stays closed to others unchanged, and nothing here widens
            // delete or any write: this function only decides what RENDERS.
            if (file.UserId != callerId) return false;
            return synthVisibility == SynthVisibility.Private
                || (synthVisibility == SynthVisibility.Link
                    && file.Visibility == SynthVisibility.Link);
        }
    }

    #region IZ Seedable

    /// <summary>
    /// Wraps a single sound file as a one-section synthesizer for seeding.
    /// </summary>
    public class SynthStub : DataStubId<InstrumentSynthesizer>
    {
        private SynthStub(string id, InstrumentSynthesizer sf) : base(id, sf) { }

        public static SynthStub FromSynthFile(InstrumentSynthFile sf)
        {
            var context = sf.Context;
            var synth = new InstrumentSynthesizer
            {
                Id = sf.Id,
                Package = sf.PackageName,
                Name = sf.Name,
                InstrumentCategory = sf.InstrumentCategory,
                Sections = new List<InstrumentSynthSection>
                {
                    new()
                    {
                        // The section reuses the file's id, and so does the synthesizer, so one
                        // file yields one stub with a single matching id.
                        Id = sf.Id, Context = context, SynthFile = sf, SynthFileId = sf.Id
                    }
                },
                Context = context
            };
            return new SynthStub(sf.Id, synth);
        }
    }

    #endregion
}
