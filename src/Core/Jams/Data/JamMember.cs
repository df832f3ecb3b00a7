using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using IZ.P2P.Data;
using IZ.P2P.Shared;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Jams.Data
{
    /// <summary>
    /// One participant in a Jam session.
    /// </summary>
    [Table("JamMembers")]
    public class JamMember : ModelId, IZP2PMember
    {
        [MaxLength(255)]
        [ForeignKey("User")]
        [ApiFormat]
        [Observable] // To send updated user info, such as display name / instrument
        public string UserId { get; set; }
        public TuneUser User { get; set; }
        [ApiFormat] public virtual Task<TuneUser> GetUser() => ResolveLocalId<TuneUser>(nameof(User)).Required();

        [ApiFormat]
        public async Task<string> GetUserId() => (await GetUser()).GetId();

        /// <summary>
        /// Needs User loaded; throws when it is null.
        /// </summary>
        public string Name => User.Username;

        /// <summary>
        /// The host is always 0; guests are numbered from 1 by CreateMember.
        /// </summary>
        public ushort Index { get; set; } // The index (number) of the user in the jam
        public ushort? Ping { get; set; } // Ping to the host, if supported

        [ApiParent("Member", null, ApiDeleteBehavior.Cascade)]
        public List<JamConnectionOption> ConnectionOptions { get; set; } = new();
        [ApiFormat]
        public Task<JamConnectionOption[]> GetConnectionOptions() => this.ResolveArray<JamConnectionOption>(Id, nameof(ConnectionOptions), "MemberId");

        /// <summary>
        /// The connection options as seen by IZP2P.
        /// </summary>
        public List<IZP2PConnectionOption> P2PConnectionOptions => ConnectionOptions.Cast<IZP2PConnectionOption>().ToList();

        // Guest-only:
        public JamSession GuestSession { get; set; }

        [MaxLength(128)]
        public string GuestSessionId { get; set; }

        public JamMemberState MemberState { get; set; }

        public Task<UserInstall> GetInstall() => ResolveLocalId<UserInstall>(nameof(Install)).Required();
        public UserInstall Install { get; set; }

        [MaxLength(48)]
        [ForeignKey(nameof(Install))]
        public string InstallId { get; set; }

        public DateTime CreatedAt { get; set; }
        public uint DayNum { get; set; }

        // Approximation: this var will be updated upon disconnect to show sum of all time connected
        public double MinutesConnected { get; set; }

        // This will be set whenever we first connect, for use when quickly determining if a guest is connected or not
        public DateTime? ConnectedAt { get; set; }
        // This will be set whenever we disconnect, for use when quickly determining if a guest is connected or not
        public DateTime? DisconnectedAt { get; set; }

        /// <summary>
        /// Idempotent for the time total: a second call re-sets the state but leaves DisconnectedAt
        /// and MinutesConnected alone, so minutes are never added twice.
        /// </summary>
        internal void SetDisconnected()
        {
            MemberState = JamMemberState.GuestDisconnected;
            if (DisconnectedAt.HasValue)
                return;
            DateTime now = ZEnv.Now;
            // Connected at 10:00 and disconnected at 10:30 adds 30 to MinutesConnected; with no
            // ConnectedAt nothing is added but the disconnect is still stamped.
            if (ConnectedAt.HasValue)
            {
                MinutesConnected += (now - ConnectedAt.Value).TotalMinutes;
            }
            DisconnectedAt = now;
        }

        /// <summary>
        /// An empty option list throws instead of leaving a member with no way to connect.
        /// </summary>
        private static List<JamConnectionOption> OptionsForMember(JamMember member, params string[] connectionOptions)
        {
            if (!connectionOptions.Any())
            {
                throw new ArgumentException("No connection options provided");
            }

            return connectionOptions
                .Select(c => JamConnectionOption.FromString(member.Context, c, member))
                .ToList();
        }

        public void SetConnectionOptions(params string[] connectionOptions)
        {
            // Replaces rather than appends, so a repeated call leaves only the newest options.
            this.ConnectionOptions.Clear();
            this.ConnectionOptions.AddRange(OptionsForMember(this, connectionOptions));
        }

        public override string ToString()
        {
            return $"<Member#{Index} {Name}#{Id} {MemberState} />";
        }
    }

    /// <summary>
    /// A link from one member to another, for shared semantic state among members.
    /// </summary>
    [Table("JamMemberLinks")]
    public class JamMemberLink : ModelId, ITimeStampData
    {
        public JamMember FromMember { get; set; }
        [MaxLength(128)]
        public string FromMemberId { get; set; }

        public JamMember ToMember { get; set; }
        [MaxLength(128)]
        public string ToMemberId { get; set; }

        public Task<JamSession> GetSession() => ResolveLocalId<JamSession>(nameof(Session)).Required();
        public JamSession Session { get; set; }
        [MaxLength(128)]
        public string SessionId { get; set; }

        public ushort? Ping { get; set; } // cached ping to a member if supported
        public DateTime CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
    }

    /// <summary>
    /// A message exchanged between members in a Jam session.
    /// </summary>
    [Table("JamMessages")]
    public class JamMessage : ZP2PMessage, IZP2PMessage<JamSession, JamMember>
    {
        public bool IsSessionClosed => Type == JamMessageType.Close;
        public bool IsNewMember => Type == JamMessageType.Join;

        /// <summary>
        /// What the message was for. See <see cref="JamMessageType"/>
        /// </summary>
        public JamMessageType Type { get; set; }

        [ApiFormat]
        public Task<JamMember> GetMember() => ResolveLocalId<JamMember>(nameof(Member)).Optional();
        public JamMember Member { get; set; }
        [MaxLength(128)]
        public string MemberId { get; set; }

        [ApiFormat]
        public Task<JamSession> GetSession() => ResolveLocalId<JamSession>(nameof(Session)).Required();
        public JamSession Session { get; set; }
        [MaxLength(128)]
        public string SessionId { get; set; }

        public override string ToString() => $"<JamMsg {Type} From={MemberId}>";
    }
}
