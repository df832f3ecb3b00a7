using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Client
{
    // The my-account instrument flow: the signed-in player's own synths (their synths plus their
    // uploads), the synthesizer catalog, registration, and volume/synth changes — with the
    // one-retry-on-transient-failure operations (set volume, set synth).
    public sealed class AccountInstrumentClient
    {
        public const string PreviewLoading = "Loading sound...";
        public const string PreviewPlaying = "Playing preview...";

        public const string BuildSynthLabel = "Build a synthesizer";

        public const string BuildSynthPath = "/synthesizers/new";

        // The synth board's group for the player's own synths that the catalog's category groups
        // don't cover.
        public const string MineGroup = "Mine";

        private readonly TuneClientContext _client;

        public AccountInstrumentClient(TuneClientContext client)
        {
            _client = client;
        }

        // The synthesizer catalog: every synth with a public order.
        public async ZTask<List<InstrumentSynthesizer>> LoadSynths()
            => (await _client.BeginRequest<SynthQuery>().GetSynths(false).Execute())
                .Where(synth => synth.PublicOrder > 0).ToList();

        // The player's own synths plus their uploaded synths — the board's starting set.
        public async ZTask<List<InstrumentSynthesizer>> LoadMySynths(
            ZUserRole? role, bool rawSoundFont = false)
        {
            // Guests get an empty list.
            if (role == null || !ZRoles.IsRealUser(role.Value)) return new List<InstrumentSynthesizer>();

            var synthClient = new SynthClient(_client);
            // The two lookups run one after the other, not in parallel; order here fixes which
            // copy of a duplicate synth is kept.
            List<InstrumentSynthesizer> synths = await synthClient.GetMySynths();
            List<SynthUpload> uploads = await synthClient.GetMyUploads(null);
            var seen = new HashSet<string>(StringComparer.Ordinal);

            // A synth that appears in both lists, or twice in one, is kept only at its first
            // occurrence, so owned synths win over uploads; seen.Add runs last, so null or
            // unplayable synths never claim an id.
            return synths
                .Concat(uploads.Select(upload => upload.Synth))
                .Where(synth => synth != null && SynthRules.PlayableBy(synth, rawSoundFont) && seen.Add(synth.Id))
                .ToList();
        }

        // The board's groups — one card per catalog category, then the player's own synths.
        public static List<SynthChoiceGroup> SynthGroups(
            IEnumerable<InstrumentSynthesizer> catalog, IEnumerable<InstrumentSynthesizer> mine)
        {
            List<InstrumentSynthesizer> synths = catalog.ToList();
            // Ids from the catalog only, used to keep catalog synths out of the Mine group.
            var ids = new HashSet<string>(synths.Select(synth => synth.Id));

            var groups = synths.GroupBy(synth => synth.InstrumentCategory).OrderBy(group => group.Key)
                .Select(group => new SynthChoiceGroup(
                    group.Key.ToProperTitle(), group.Key, group.ToList())).ToList();

            // Own synths already present in the catalog are dropped here, so each synth shows on
            // exactly one card and GroupFor finds it by id in its category group.
            List<InstrumentSynthesizer> own = mine.Where(synth => !ids.Contains(synth.Id)).ToList();

            // The Mine group is appended only when non-empty and always last, after the category
            // groups sorted by category.
            if (own.Count > 0) groups.Add(new SynthChoiceGroup(MineGroup, null, own));

            return groups;
        }

        // The group a synth belongs to — its own cards first, else its catalog category.
        public static SynthChoiceGroup GroupFor(
            IReadOnlyList<SynthChoiceGroup> groups, InstrumentSynthesizer synth)
            => groups.FirstOrDefault(group => group.Synths.Any(s => s.Id == synth.Id))
               ?? groups.FirstOrDefault(group => group.Category == synth.InstrumentCategory);

        // The id of the sound file a synth's first section streams for its sample.
        public static string PreviewFile(InstrumentSynthesizer synth)
        {
            InstrumentSynthSection section = synth?.Sections.FirstOrDefault();
            // Prefers the loaded file's WebId and falls back to the raw SynthFileId; a null synth
            // or one with no sections yields null.
            return section?.SynthFile?.WebId ?? section?.SynthFileId;
        }

        // Registers instruments for this install, then refreshes the session.
        public async ZTask Register(List<InstrumentRegistration> instruments)
        {
            await _client.BeginRequest<InstrumentMutation>()
                .RegisterInstruments(_client.Install, instruments).Execute();
            // The session is refreshed only after registration succeeds; if the mutation throws,
            // the session is left as it was.
            await _client.RefreshSession();
        }

        /// <summary>
        /// Volume and synth changes go through RetryOnce, so a transient failure may send the same
        /// mutation twice.
        /// </summary>
        public ZTask<UserInstrument> Volume(string id, short volume)
            => RetryOnce(() => _client.BeginRequest<InstrumentMutation>()
                .SetInstrumentVolume(id, volume).Execute());

        public ZTask<UserInstrument> Synth(string id, string synth)
            => RetryOnce(() => _client.BeginRequest<SynthMutation>()
                .SetUserInstrumentSynth(id, synth, null, 2).Execute());

        // Retries a change (volume, synth change) once on a transient failure.
        private static async ZTask<UserInstrument> RetryOnce(
            Func<ZTask<UserInstrument>> request)
        {
            // The retry makes at most two calls in all; a second failure, or any first failure
            // that is not transient, propagates to the caller.
            try { return await request(); }
            catch (Exception exception)
            when (TransferFailure.FromException(exception).Transient)
            { return await request(); }
        }
    }

    // One group of the synth board: a catalog category or the player's own synths.
    public sealed class SynthChoiceGroup
    {
        public string Label { get; }
        public InstrumentCategory? Category { get; } // null for the player's own synths
        public IReadOnlyList<InstrumentSynthesizer> Synths { get; }

        /// <summary>
        /// A null category marks the Mine group, matching how SynthGroups builds it.
        /// </summary>
        public bool IsMine => Category == null;

        public SynthChoiceGroup(
            string label, InstrumentCategory? category, IReadOnlyList<InstrumentSynthesizer> synths)
        {
            Label = label;
            Category = category;
            Synths = synths;
        }
    }
}
