using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Users
{
    public partial class TuneUser
    {
        /// <summary>
        /// The key skills of the given users, by user id: one row a user, instrument and key.
        /// </summary>
        private async Task<ILookup<string, UserSkillKey>> LoadInstrumentKeySkills(IEnumerable<string> userIds)
        {
            var ids = userIds.ToList();
            var rows = await Context.QueryFor<UserSkillKey>().Filter(s => ids.Contains(s.UserId)).LoadDataModelsAsync();
            return rows.ToLookup(s => s.UserId);
        }
    }
}
