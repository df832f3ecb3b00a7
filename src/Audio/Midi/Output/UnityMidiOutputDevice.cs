using IZ.Core.Contexts;
namespace Audio.Midi.Output
{
    public class UnityMidiOutputDevice : UnityMidiDevice
    {
        /// <summary>
        /// Zero-based index of the physical port, or -1 when this entry is the pinned virtual port.
        /// </summary>
        public int DeviceIndex { get; set; }
        public string DisplayName => DeviceKey;
        public void SetPortId(int id) => DeviceId = id;
        public UnityMidiOutputDevice(IZContext context, string name, int deviceId, int disambiguator)
            : base(context, name, deviceId, disambiguator) { }
    }
}
