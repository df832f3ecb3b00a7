/*
 * Maps a webcam that a user has registered on one installation. UpsertUserWebCam looks for the
 * user's row matching a registration. If there is none, it inserts one under a deterministic id
 * and reloads it by key. It then copies the registration's resolution, resolution list and flags
 * onto the row. Resolutions are stored as text: a single one in ResolutionStr and a
 * comma-separated list in ResolutionsArr, both parsed back through WebCamResolution.FromString
 * when read.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using IZ.Core.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Auth;
using Veldetro.Core.Songs;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Users.WebCams
{
    /// <summary>
    /// The unique index allows at most one row per user, device name and install, and
    /// UpsertUserWebCam looks rows up by the same three fields.
    /// </summary>
    [ApiIndex(new string[] { "UserId", "DeviceName", "InstallId" }, IsUnique = true)]
    public class UserWebCam : UserModelId, ITimeStampData, ICreatedAt, IUpdatedAt
    {
        [Key]
        [MaxLength(255)]
        public override string Id { get; set; }

        [MaxLength(255)]
        public string DeviceName { get; set; }

        public ushort Index { get; set; }

        [OutputIgnore]
        public WebCamFlags Flags { get; set; }

        // Exposes Flags as its raw uint value; any uint converts, including values with no named
        // flag.
        [NotMapped]
        public uint FlagVal
        {
            get => (uint)Flags;
            set => Flags = (WebCamFlags)value;
        }

        public Task<UserInstall> GetInstall() => ResolveLocalId<UserInstall>("Install").Required();
        
        public UserInstall Install { get; set; }

        [MaxLength(48)]
        [ForeignKey("Install")]
        public string InstallId { get; set; }

        [NotMapped]
        [ApiFormat]
        public List<WebCamResolution> Resolutions
        {
            // Parses each comma-separated entry; for example, "640x480,1280x720@30/1" gives two
            // resolutions. A null column gives null, and a malformed entry throws from FromString.
            get => ResolutionsArr?.UnpackList(",", s => WebCamResolution.FromString(Context, s));
            set
            {
                // Assigning null leaves ResolutionsArr unchanged, so this setter cannot clear the
                // list.
                if (value != null)
                    ResolutionsArr = value.PackList(",", true);
            }
        }

        [MaxLength(255)]
        public string ResolutionsArr { get; set; }

        [NotMapped]
        [ApiFormat]
        public WebCamResolution Resolution
        {
            // Parses the string on every read, so each get returns a new object; setting null
            // clears ResolutionStr.
            get => ResolutionStr == null ? null : WebCamResolution.FromString(Context, ResolutionStr);
            set => ResolutionStr = value?.ToString();
        }

        [MaxLength(32)]
        public string ResolutionStr { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime? UpdatedAt { get; set; }

        /// <summary>
        /// Find-or-create the user's webcam row for this device, refresh its reported resolution.
        /// </summary>
        /// <param name="user">Owning user</param>
        /// <param name="installation">Installation the device belongs to</param>
        /// <param name="reg">Webcam registration from client</param>
        public static async Task<UserWebCam > UpsertUserWebCam( TuneUser user, UserInstall installation, WebCamRegistration reg )
        {
            var existingWebCams = await user.GetWebCams();
            // Matches on device name and install id among the webcams that GetWebCams returns for
            // this user.
            var existing = existingWebCams.FirstOrDefault(i => i.DeviceName.Equals(reg.Name)
                && i.InstallId == installation.Id);

            if (existing == null)
            {
                var context = user.Context;
                // The id comes from IdForKey, an MD5 hash of the user id, install id and device
                // name joined by newlines. The newlines keep ("ab","c") apart from ("a","bc"), and
                // concurrent registrations of one device produce the same id. Index is one past
                // the number of webcams already seen; for example, two existing webcams give 3.
                await context.Data.InsertIfAbsentAsync(new UserWebCam
                {
                    Context = context,
                    Id = IdForKey(user.Id, installation.Id, reg.Name),
                    DeviceName = reg.Name,
                    UserId = user.Id,
                    InstallId = installation.Id,
                    Index = (ushort)(existingWebCams.Length + 1),
                });

                var userId = user.Id;
                var installId = installation.Id;
                var regName = reg.Name;
                var q = context.QueryFor<UserWebCam>().Filter(w => w.UserId == userId
                    && w.DeviceName == regName && w.InstallId == installId);
                // Reloads the row by those same three fields, so the stored row is returned even
                // when another registration inserted it first; finding no row throws.
                existing = await q.LoadDataModelAsync(context)
                    ?? throw new InvalidOperationException("UserWebCam insert-if-absent left no row with its key");

                // Adds the loaded row to the user's WebCams collection only when the collection
                // does not already contain it.
                if (!user.WebCams.Contains(existing))
                    user.WebCams.Add(existing);
                existing.Log.Information("[WEBCAM] '{webCam}' registered for {user}", existing.DeviceName,
                    user.LogLabel());
                // The log entry and the create metric happen only on this branch, even when a
                // concurrent insert created the row.
                user.IncrementMetric(ZMetrics.UsersWebCamsGroup + "." + ZMetrics.VerbCreate);
            }

            // Runs for both new and existing rows: the latest registration replaces the
            // resolution, list and flags. A null Resolutions list sets ResolutionsArr to null
            // here, unlike the Resolutions setter.
            existing.Resolution = reg.Resolution;
            existing.ResolutionsArr = reg.Resolutions?.PackList(",", true);
            existing.Flags = reg.Flags;
            return existing;
        }

        /// <summary>Deterministic id for a webcam's (user, install, device name) identity, so concurrent
        /// registrations converge on one row.</summary>
        internal static string IdForKey( string userId, string installId, string deviceName ) =>
            CryptographyUtils.ToMd5Hash($"{userId}\n{installId}\n{deviceName}");

        // Formats as, for example, <WebCam Cam#1 (u1) 640x480 [640x480, 1280x720] flags />; a null
        // list prints as empty brackets.
        public override string ToString() => $"<WebCam {DeviceName}#{Index} ({UserId}) {Resolution} [{string.Join(", ", Resolutions ?? new List<WebCamResolution>())}] {Flags} />";
    }
}
