/*
 * Stores one row per app install, keyed by the install's client id and attached to the user who
 * last reported it. UpsertUserInstallUnlocked looks for the install among the user's installs,
 * inserts it if it is absent, and reloads it. It then moves the row from a previous owner if
 * needed and copies the reported device facts. It expects the caller to hold the user's atomic
 * scope, which UpsertUserInstall provides through ExecuteAtomic. The row is changed but not saved
 * in this method.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Users.Installs
{
    /// <summary>
    /// One install of the app, keyed by the install's client id and owned by the user who last
    /// registered it, with the device facts it last reported.
    /// </summary>
    public partial class UserInstall : UserModelId, ICreatedAt, IUpdatedAt
    {
        /// <summary>
        /// On insert, Id and ClientId both get the install's client id.
        /// </summary>
        [Key]
        [MaxLength(48)]
        public override string Id { get; set; }

        [MaxLength(48)]
        public string ClientId { get; set; }

        [MaxLength(255)]
        public string Name { get; set; }

        [MaxLength(64)]
        public string Os { get; set; }

        [MaxLength(64)]
        public string Model { get; set; }

        [MaxLength(32)]
        public string Version { get; set; }

        [MaxLength(64)]
        public string TimeZone { get; set; }

        public uint LaunchNumber { get; set; }

        public int ScreenWidth { get; set; }

        public int ScreenHeight { get; set; }

        public short ScreenDpi { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime? UpdatedAt { get; set; }

        /// <summary>
        /// Find-or-create the install row inside the caller's atomic scope on the user.
        /// </summary>
        public static async Task<UserInstall> UpsertUserInstallUnlocked(TuneUser user, Installation install)
        {
            var context = user.Context;
            var installId = install.ClientId;
            // The search covers only this user's installs. An install owned by another user is not
            // found here and goes down the insert path.
            var existing = (await user.GetInstalls()).FirstOrDefault(i => i.Id == installId);
            if (existing == null)
            {
                // Insert-if-absent keeps any row already stored under this key, such as one owned
                // by another user or one inserted concurrently.
                await context.Data.InsertIfAbsentAsync(new UserInstall
                {
                    Context = context,
                    Id = installId,
                    ClientId = installId,
                    UserId = user.Id,
                    CreatedAt = DateTime.UtcNow,
                });
                // Reloads by key, so existing is the stored row whichever insert won. Throws
                // InvalidOperationException if no row exists.
                existing = await context.QueryFor<UserInstall>().Filter(i => i.Id == installId).LoadDataModelAsync(context)
                    ?? throw new InvalidOperationException("UserInstall insert-if-absent left no row with its key");
                // Adds the row to the user's in-memory list only once.
                if (!user.Installs.Contains(existing))
                    user.Installs.Add(existing);
            }

            // When a different user reports an install, the row leaves its former owner's Installs
            // (if that owner resolves) and is reassigned to this user.
            if (existing.UserId != user.Id)
            {
                (await existing.ResolveLocalId<TuneUser>(nameof(User)).Optional())?.Installs.Remove(existing);
                existing.UserId = user.Id;
                existing.User = user;
            }
            // Fills the User navigation when UserId already matches but the navigation is unset.
            existing.User ??= user;
            // The device facts are overwritten on every report, so they reflect the latest launch.
            existing.Name = install.Name;
            existing.Os = install.Os;
            existing.Model = install.Model;
            existing.Version = install.Version;
            existing.TimeZone = install.TimeZone;
            existing.DeviceType = install.DeviceType;
            existing.LaunchNumber = install.LaunchNumber;
            existing.ScreenWidth = install.ScreenWidth;
            existing.ScreenHeight = install.ScreenHeight;
            existing.ScreenDpi = install.ScreenDpi;
            existing.UpdatedAt = DateTime.UtcNow;
            return existing;
        }

        /// <summary>
        /// Find-or-create the install row, holding the user's atomic scope while doing so.
        /// </summary>
        public static Task<UserInstall> UpsertUserInstall(TuneUser user, Installation install) =>
            user.Context.Data.ExecuteAtomic(user, u => UpsertUserInstallUnlocked(u, install));
    }
}
