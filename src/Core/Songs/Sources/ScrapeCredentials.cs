/*
 * Keeps one login per site and username, unique on that pair, with a download counter that is
 * zeroed after a set period. UpsertSiteUser creates or updates the row for a site and user.
 */
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;

namespace Veldetro.Core.Songs.Sources
{
    [Table("ScrapeCredentials")]
    [ApiIndex(nameof(Site), nameof(Username), IsUnique = true)]
    public class ScrapeCredentials: ModelId, IAmInternal
    {
        public SourceSite Site { get; set; }

        [MaxLength(255)]
        public string Username { get; set; }

        [MaxLength(255)]
        public string Password { get; set; }

        public int DownloadCount { get; set; }

        public DateTime ResetAt { get; set; }

        public DateTime? FailedAt { get; set; }

        public bool Reset(TimeSpan maxAge)
        {
            // With maxAge of one day, a ResetAt six hours ago returns false and changes nothing. A
            // ResetAt thirty hours ago zeroes the counter, sets ResetAt to now and returns true.
            if (ResetAt >= ZEnv.Now - maxAge)
                return false;

            DownloadCount = 0;
            ResetAt = ZEnv.Now;

            return true;
        }

        public static Task<ScrapeCredentials?> UpsertSiteUser(IZContext context, SourceSite site, string username, string password)
        {
            return context.QueryFor<ScrapeCredentials>().Filter(c => c.Site == site && c.Username.Equals(username)).Upsert(
                credentials =>
                {
                    // For a given site and username this always yields the same id, matching the
                    // unique site and username index.
                    credentials.Id = $"{site}_{username}";
                    credentials.Site = site;
                    credentials.Username = username;
                    credentials.Password = password;
                    credentials.ResetAt = ZEnv.Now;
                });
        }
    }
}
