using System.Runtime.Serialization;

namespace Veldetro.Core.Jams.Packets
{
    /// <summary>
    /// A packet that carries nothing but its sequence.
    /// </summary>
    [DataContract]
    public class ControlPacket : JamPacket
    {
    }
}
