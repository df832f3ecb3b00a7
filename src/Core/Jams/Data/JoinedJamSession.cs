using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Jams.Data
{
    /// <summary>
    /// Joined Jam session for participants.
    /// </summary>
    public class JoinedJamSession : TransientObject
    {
        /// <summary>
        /// The member record of the caller who joined, alongside the session it joined.
        /// </summary>
        [ApiFormat] public JamMember Member { get; set; } // Self
        [ApiFormat] public JamSession Session { get; set; }
    }
}
