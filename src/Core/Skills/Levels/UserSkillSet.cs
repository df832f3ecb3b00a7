/*
 * Holds one user's skill data for one instrument (key skills, skill songs, playables and chords)
 * and fills it lazily through the context's resolver. The factories await UserSkill.Decay for the
 * user before building sets. Each async getter loads through Context.Resolver under a key built
 * from the user id, passes the current list as the existing items, and writes the result back into
 * the matching property. The synchronous lookups GetKeySignatureSkill and LevelsFor read only what
 * Keys currently holds, which GetKeys replaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Skills.Levels
{
    public class UserSkillSet : ApiObject
    {
        public string UserId { get; set; } = default!;
        public InstrumentType Instrument { get; set; }
        public UserSkillKey InstrumentSkill { get; set; } = default!;


        public List<UserSkillSong> Songs { get; set; } = new List<UserSkillSong>();
        public List<UserSkillSong> Playables { get; set; } = new List<UserSkillSong>();
        public List<UserSkillChord> Chords { get; set; } = new List<UserSkillChord>();
        public List<UserSkillKey> Keys { get; set; } = new List<UserSkillKey>();

        /// <summary>
        /// Returns null when no entry matches both the numeric key signature and the domain.
        /// </summary>
        public UserSkillKey GetKeySignatureSkill(KeySignature keySignature, PracticeDomain domain = PracticeDomain.Performance) =>
            Keys.FirstOrDefault(k => k.KeySig == keySignature.Numeric && k.PracticeDomain == domain);

        /// <summary>
        /// Each domain falls back to MelodyIntro on its own. For example, if Keys holds only a
        /// Reading entry for signature 0, Playing and Listening come back as MelodyIntro.
        /// </summary>
        public MusicalSkillLevels LevelsFor(ushort keySig = 0) =>
            new()
            {
                Playing = Keys.FirstOrDefault(k => k.KeySig == keySig && k.PracticeDomain == PracticeDomain.Performance)?.Skill ?? SkillLevel.MelodyIntro,
                Reading = Keys.FirstOrDefault(k => k.KeySig == keySig && k.PracticeDomain == PracticeDomain.Reading)?.Skill ?? SkillLevel.MelodyIntro,
                Listening = Keys.FirstOrDefault(k => k.KeySig == keySig && k.PracticeDomain == PracticeDomain.Aural)?.Skill ?? SkillLevel.MelodyIntro,
            };


        /// <summary>
        /// These are the score part ids that GetSongs uses as its filter. Create and the
        /// parameterless constructor leave the list empty, so GetSongs on those sets returns an
        /// empty array without loading.
        /// </summary>
        private readonly List<string> _scorePartIds = new List<string>();

        /// <summary>
        /// Passes null as the base context and leaves UserId unset.
        /// </summary>
        public UserSkillSet() : base(null!)
        {
        }


        private UserSkillSet(IZContext context, string userId, InstrumentType instrumentType = InstrumentType.Piano, params string[] scorePartIds) : base(context)
        {
            UserId = userId;
            Instrument = instrumentType;
            _scorePartIds = scorePartIds.ToList();
        }

        public static UserSkillSet Create(IZContext context, string userId, InstrumentType instrumentType = InstrumentType.Piano)
        {
            return new UserSkillSet(context, userId, instrumentType);
        }

        public static async Task<UserSkillSet> ForUser(IZContext context, string userId, InstrumentType instrumentType = InstrumentType.Piano, params string[] scorePartIds)
        {
            // Decay is awaited first, so it completes before any getter on the returned set can
            // run.
            await UserSkill.Decay(context, userId);

            return new UserSkillSet(context, userId, instrumentType, scorePartIds);
        }

        public static async Task<List<UserSkillSet>> ForUserInstruments(IZContext context, string userId, params InstrumentType[] instrumentType)
        {
            await UserSkill.Decay(context, userId);

            // Builds one set per instrument after a single shared decay call; an empty instrument
            // array yields an empty list.
            return instrumentType.Select(i => new UserSkillSet(context, userId, i)).ToList();
        }


        [ApiFormat()]
        public async Task<UserSkillKey> GetInstrumentSkill()
        {
            var keys = await GetKeys();

            // The instrument-wide skill is the Performance entry for key signature 0, or null if
            // there is none.
            return keys.FirstOrDefault(k => k.KeySig == 0 && k.PracticeDomain == PracticeDomain.Performance);
        }

        [ApiFormat()]
        public async Task<UserSkillKey[]> GetKeys()
        {
            // The resolver key contains only UserId, not the instrument; Instrument is passed as
            // the load argument and the current Keys as the existing items.
            var all = await Context.Resolver.LoadArray(UserId + "Keys",
                (instruments) => Context.Skills.SkillKeys(UserId, instruments), Instrument, Keys);

            // Assigning Keys makes later LevelsFor and GetKeySignatureSkill calls see the loaded
            // entries.
            return (Keys = all.ToList()).ToArray();
        }

        [ApiFormat()]
        public async Task<UserSkillSong[]> GetSongs(long? playableIndex = null)
        {
            var result = await GetSkillSongs(Songs, _scorePartIds, playableIndex);

            return (Songs = result).ToArray();
        }

        public async Task<UserSkillSong[]> GetPlayables(List<string>? playableIds = null)
        {
            var result = await GetSkillPlayables(Playables, playableIds);

            return (Playables = result).ToArray();
        }



        private async Task<List<UserSkillSong>> GetSkillPlayables(List<UserSkillSong> existing, List<string>? playableUuids = null)
        {
            // With a null filter, the single requested key is "" and the selector below maps every
            // item to "", so all playables sit under that one key.
            var songs = await Context.Resolver.LoadMany(UserId + Instrument.ToString() + "Playables",
                async (keys) =>
                {
                    // The key list is only "" when playableUuids is null, so that case counts as a
                    // request for everything.
                    var isAll = keys.Any() == false || keys.FirstOrDefault() == "";

                    // Filters with the captured playableUuids rather than the resolver's keys.
                    var playables = await Context.Skills.Playables(UserId, Instrument, playableUuids);

                    // When everything is requested, every playable is grouped under ""; otherwise
                    // playables are grouped by their uuid.
                    return playables.GroupBy(l => isAll ? "" : UserScoreHistories.GetPlayableUuid(l)).ToDictionary(g => g.Key, g => g.ToList());
                },
                playableUuids ?? new List<string> { "" }, existing,
                s => playableUuids != null
                        ? s.ScorePartScoreId
                        : "");

            // Copies the resolver result into a new list, which GetPlayables then stores in
            // Playables.
            return songs.ToList();
        }


        private async Task<List<UserSkillSong>> GetSkillSongs(List<UserSkillSong> existing, List<string>? scoreIds = null, long? playableIndex = null)
        {
            // A null scoreIds loads everything under the "" key, while an empty list skips the
            // resolver and returns an empty list.
            return scoreIds?.Any() ?? true
                ? (await Context.Resolver.LoadMany(UserId + Instrument.ToString() + "Songs",
                    async keys =>
                    {
                        var isAll = keys.Any() == false || keys.FirstOrDefault() == "";

                        // In the load-all case, null is passed instead of the ids.
                        var playables = isAll
                            ? await Context.Skills.Playables(UserId, Instrument, null)
                            : await Context.Skills.Playables(UserId, Instrument, scoreIds);

                        // Groups by score id, which matches the selector used when specific ids
                        // are requested.
                        return playables.GroupBy(o => o.ScorePartScoreId).ToDictionary(g => g.Key, g => g.ToList());
                    },
                    scoreIds ?? new List<string> { "" }, existing,
                    s => scoreIds != null
                            ? s.ScorePartScoreId
                            : "")).ToList()
                : new List<UserSkillSong>();
        }
    }
}
