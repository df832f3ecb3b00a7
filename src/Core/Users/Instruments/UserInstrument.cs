/*
 * Persists one input device per user, install and device key. Each row holds display, category,
 * flag, volume and audio facts, plus an optional synthesizer link. UpsertUserInstrument finds the
 * row by those three values, or inserts it with a hashed id and the next index on that install. It
 * then reloads the row, adds it to the user's Instruments and refreshes the fields the device
 * reports. DisplayName, Volume and Index are written only on insert, so later registrations keep
 * them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using Veldetro.Core.Auth;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Users.Instruments
{
    /// <summary>
    /// An input device a user plays on one install, keyed by the user, the install and the device key.
    /// </summary>
    public class UserInstrument : UserModelId
    {
        /// <summary>
        /// The id is the MD5 hash of the user id, install id and device key, so the same device on
        /// the same install always maps to the same id.
        /// </summary>
        [Key]
        [MaxLength(255)]
        public override string Id { get; set; }

        [MaxLength(255)]
        public string DisplayName { get; set; }

        [MaxLength(255)]
        public string DeviceKey { get; set; }

        [MaxLength(255)]
        public string Disambiguator { get; set; }

        /// <summary>
        /// A 1-based position among the user's instruments on the same install, fixed at insert.
        /// </summary>
        public ushort Index { get; set; }

        public InstrumentCategory InstrumentCategory { get; set; }

        public DeviceCategory Category { get; set; }

        public UserInstrumentFlags Flags { get; set; }

        public bool AutoConnect { get; set; }

        /// <summary>
        /// Gain divides this value by 100, so 100 gives unity gain and 50 gives 0.5.
        /// </summary>
        public short Volume { get; set; }

        public uint NumPlaySessions { get; set; }

        /// <summary>
        /// The flags as their stored number.
        /// </summary>
        public uint FlagVal
        {
            get => (uint)Flags;
            set => Flags = (UserInstrumentFlags)value;
        }

        /// <summary>
        /// The volume (0 to 100) as a gain factor.
        /// </summary>
        [InputIgnore, OutputIgnore]
        public float Gain => Volume / 100f;

        public uint? SampleRate { get; set; }

        public ushort? NumChannels { get; set; }

        /// <summary>
        /// The device's reported latency, in milliseconds.
        /// </summary>
        public ushort Latency { get; set; }

        /// <summary>
        /// SynthesizerId is the key behind Synthesizer, which GetSynthesizer resolves through
        /// ResolveLocalId.
        /// </summary>
        [MaxLength(255)]
        public string SynthesizerId { get; set; }

        public InstrumentSynthesizer Synthesizer { get; set; }

        [InputIgnore, OutputIgnore]
        public string SynthName => Synthesizer?.ItemId;

        public DateTime CreatedAt { get; set; }

        public DateTime? UpdatedAt { get; set; }

        public UserInstall Install { get; set; }

        /// <summary>
        /// Foreign key for the Install navigation; its length of 48 matches UserInstall's Id.
        /// </summary>
        [MaxLength(48)]
        [ForeignKey("Install")]
        public string InstallId { get; set; }

        /// <summary>
        /// The id is exposed in the default, Me and Full formats, while GetUserId appears only in
        /// Full.
        /// </summary>
        [ApiFormat(null, "Me", "Full")]
        public string GetId() => Id;

        [ApiFormat("Full")]
        public string GetUserId() => UserId;

        [ApiFormat(null, "Me")]
        public Task<InstrumentSynthesizer> GetSynthesizer() =>
            ResolveLocalId<InstrumentSynthesizer>(nameof(Synthesizer)).Optional();

        /// <summary>
        /// Find-or-create the user's instrument for this device on this install, refreshing what the client reports.
        /// </summary>
        public static async Task<UserInstrument> UpsertUserInstrument(TuneUser user, UserInstall installation, InstrumentRegistration reg)
        {
            var context = user.Context;
            var deviceKey = reg.DeviceKey;
            var installId = installation.Id;
            var existing = await context.QueryFor<UserInstrument>()
                .Filter(i => i.UserId == user.Id && i.InstallId == installId && i.DeviceKey == deviceKey)
                .LoadDataModelAsync(context);
            if (existing == null)
            {
                // Counts the user's loaded instruments on this install. For example, with two
                // already present, the new row gets Index 3.
                var count = user.Instruments.Count(i => i.InstallId == installId);
                // The id hashes the three key parts joined by newlines. Volume falls back to 100
                // when the registration gives none.
                await context.Data.InsertIfAbsentAsync(new UserInstrument
                {
                    Context = context,
                    Id = CryptographyUtils.ToMd5Hash($"{user.Id}\n{installId}\n{deviceKey}"),
                    UserId = user.Id,
                    InstallId = installId,
                    DeviceKey = deviceKey,
                    DisplayName = reg.Name,
                    Volume = reg.Volume ?? 100,
                    Index = (ushort)(count + 1),
                    CreatedAt = ZEnv.Now,
                });
                // Reloads with the same filter, so a row inserted concurrently under the same id
                // is the one returned. Throws if no row is found.
                existing = await context.QueryFor<UserInstrument>()
                    .Filter(i => i.UserId == user.Id && i.InstallId == installId && i.DeviceKey == deviceKey)
                    .LoadDataModelAsync(context)
                    ?? throw new InvalidOperationException("UserInstrument insert-if-absent left no row with its key");
                // Adds the row to the user's in-memory list only once.
                if (!user.Instruments.Contains(existing))
                    user.Instruments.Add(existing);
            }

            // These fields follow each registration and are overwritten every time; the row is not
            // saved here.
            existing.Disambiguator = reg.Disambiguator;
            existing.InstrumentCategory = reg.InstrumentCategory;
            existing.Category = reg.DeviceCategory;
            existing.Flags = reg.Flags;
            // Points the navigation at the install object passed in.
            existing.Install = installation;
            return existing;
        }
    }
}
