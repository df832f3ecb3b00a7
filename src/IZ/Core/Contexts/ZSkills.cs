using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Data;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;

namespace IZ.Core.Contexts
{
    /// <summary>
    /// Loads a user's skill rows, for the context's resolver to keep.
    /// </summary>
    public class ZSkills
    {
        private readonly IZContext _context;

        public ZSkills(IZContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The user's key-signature skills on the instruments, by instrument.
        /// </summary>
        public Task<ILookup<InstrumentType, UserSkillKey>> SkillKeys(string userId, IEnumerable<InstrumentType> instruments)
        {
            var wanted = instruments.Distinct().ToList();
            return _context.QueryFor<UserSkillKey>()
                .Filter(k => k.UserId == userId && wanted.Contains(k.InstrumentType))
                .LoadLookupAsync(k => k.InstrumentType);
        }

        /// <summary>
        /// The user's song skills on the instrument: all of them when <paramref name="ids"/> is null,
        /// else the ones whose score id or playable uuid is listed.
        /// </summary>
        public async Task<List<UserSkillSong>> Playables(string userId, InstrumentType instrument, List<string> ids)
        {
            var rows = await _context.QueryFor<UserSkillSong>()
                .Filter(s => s.UserId == userId && s.InstrumentType == instrument)
                .LoadDataModelsAsync(_context);
            return ids == null
                ? rows
                : rows.Where(s => ids.Contains(s.ScorePartScoreId) || ids.Contains(s.GetPlayableUuid())).ToList();
        }
    }
}
