using System;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Users
{
    public partial class TuneUser
    {
        /// <summary>
        /// The jam sessions the user was a member of, as host or guest, on the last <paramref name="days"/>
        /// days (today is the first), with their host and guests loaded.
        /// </summary>
        public async Task<JamSession[]> GetJamSessions(int days)
        {
            if (days <= 0) return Array.Empty<JamSession>();
            var today = GetDayNumber();
            var since = today >= (uint)(days - 1) ? today - (uint)(days - 1) : 0;
            var members = await Context.QueryFor<JamMember>()
                .Filter(m => m.UserId == Id && m.DayNum >= since && m.DayNum <= today)
                .LoadDataModelsAsync();
            if (members.Count == 0) return Array.Empty<JamSession>();
            var memberIds = members.Select(m => m.Id).ToList();
            var guestSessionIds = members.Where(m => m.GuestSessionId != null).Select(m => m.GuestSessionId).ToList();
            var sessions = await Context.QueryFor<JamSession>()
                .Filter(s => memberIds.Contains(s.HostId) || guestSessionIds.Contains(s.Id))
                .Fetch(s => s.Host)
                .Fetch(s => s.Guests)
                .LoadDataModelsAsync();
            return sessions.ToArray();
        }
    }
}
