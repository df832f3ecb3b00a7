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
    /// Registers MidiCommand with the type map without loading any property descriptors, so no
    /// GetValue or SetValue is defined for this type here; MidiPacket's Command property is typed
    /// with it.
    /// </summary>
    public class MidiCommandObjectDescriptor : ZObjectDescriptor
    {

        /// <summary>
        /// Both name arguments are the same string, and the sixth argument is true, as in the other
        /// property-less descriptors here, while MidiPacket and MusicDisplayResult pass false.
        /// </summary>
        public MidiCommandObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "MidiCommand", "MidiCommand", typeof(Veldetro.Core.Jams.Packets.Audio.MidiCommand), false, true, (byte)0)
        {
        }
    }
    #endregion ObjectDescriptors

    #region MethodDescriptors
    #endregion MethodDescriptors
}
