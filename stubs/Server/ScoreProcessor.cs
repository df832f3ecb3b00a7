// Stand-in for the program's server: deleting scores (IScoreProcessor); no outside import source.
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;

namespace Veldetro.Server
{
    /// <summary>
    /// A user deletes their own score (a tombstone: it leaves their lists) or their own
    /// composition draft. Imports from an outside source are not offered here.
    /// </summary>
    public class ScoreProcessor : IScoreProcessor
    {
        private readonly IZContext _context;
        private readonly CompositionStore _compositions;

        public ScoreProcessor(IZContext context, CompositionStore compositions)
        {
            _context = context;
            _compositions = compositions;
        }

        public async Task<Score> DeleteScore(TuneUser user, string scoreId)
        {
            Score score = (await _context.QueryFor<Score>().Filter(s => s.Id == scoreId && s.DeletedAt == null).LoadDataModelsAsync()).FirstOrDefault();
            if (score != null && score.UserId != null && score.UserId == user?.Id)
            {
                score.DeletedAt = ZEnv.Now;
                await _context.Data.SaveAsync();
                return score;
            }
            if (_compositions.Delete(user, scoreId))
            {
                return new Score { Context = _context, Id = scoreId, UserId = user.Id, DeletedAt = ZEnv.Now };
            }
            throw new NotFoundZException(_context, SongsQuery.NotFoundMessage);
        }

        public Task<SongImport> ProcessSourceId(TuneUser user, string sourceId) =>
            throw new ParameterZException(_context, "No outside score source is connected to this server");
    }
}
