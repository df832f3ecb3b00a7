using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Veldetro.Core.Jams.Packets.Audio
{
    /// <summary>
    /// One MIDI message played on one of the sender's instruments.
    /// </summary>
    [DataContract]
    public class MidiPacket : JamPacket
    {
        [DataMember(Order = 1)]
        public ushort InstrumentIndex { get; set; }

        [DataMember(Order = 2)]
        public MidiCommand Command { get; set; }

        [DataMember(Order = 3)]
        public byte Data1 { get; set; }

        [DataMember(Order = 4)]
        public byte Data2 { get; set; }

        /// <summary>
        /// Hands this packet to the instrument whose index it names; false when there is none.
        /// </summary>
        public bool Dispatch<T>(IEnumerable<T> instruments, Func<T, ushort> getIndex, Action<T, MidiPacket> action)
        {
            var instrument = (instruments ?? Enumerable.Empty<T>()).FirstOrDefault(i => getIndex(i) == InstrumentIndex);
            if (instrument == null) return false;
            action(instrument, this);
            return true;
        }

        public override string ToString() => $"<Midi #{Sequence} {Command} {Data1} {Data2} on {InstrumentIndex} />";
    }
}
