// --- GENERATED CODE ---
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Jams.Packets.Audio;
using Veldetro.Core.Types;
using Veldetro.Core.Users;
using Veldetro.Core.Sounds;
using IZ.P2P.Packets;
using Veldetro.Core.Jams;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{
    #region Messages
    #endregion Messages

    #region Enums
    #endregion Enums

    #region ResourceDescriptors
    #endregion ResourceDescriptors

    #region EnumDescriptors
    #endregion EnumDescriptors

    #region ObjectDescriptors

    /// <summary>
    /// Describes the MusicGenre type with no properties loaded. Its fifth argument is true, as for
    /// the other property-less types here.
    /// </summary>
    public class MusicGenreObjectDescriptor : ZObjectDescriptor
    {

        /// <summary>
        /// Name and input name are both "MusicGenre", and the last argument is 0.
        /// </summary>
        public MusicGenreObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "MusicGenre", "MusicGenre", typeof(Veldetro.Core.Sounds.MusicGenre), false, true, (byte)0)
        {
        }
    }
    #endregion ObjectDescriptors

    #region MethodDescriptors
    #endregion MethodDescriptors
}
