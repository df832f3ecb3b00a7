using System;
using System.Collections.Generic;

namespace Audio.Midi.Output
{
    /// <summary>
    /// The desktop MIDI output layer. This build has no platform MIDI port, so it lists none:
    /// notes then sound through the internal synths. Virtual ports it opens take messages and
    /// drop them.
    /// </summary>
    public class MidiOUTDeviceSTANDALONE : IMidiOutputBridge
    {
        private readonly HashSet<int> _open = new();
        private bool _initialized;
        private int _nextId;

        public bool Init() => _initialized = true;

        public int OpenVirtualPort(string name, bool log)
        {
            if (!_initialized || string.IsNullOrEmpty(name)) return -1;
            var id = _nextId++;
            _open.Add(id);
            return id;
        }

        public void CloseVirtualPort(int id, bool log) => _open.Remove(id);

        public int GetDeviceCount() => 0;

        public string GetDeviceName(int index) => throw new ArgumentOutOfRangeException(nameof(index), index, "no MIDI output ports");

        public int ConnectDevice(int index, bool log) => -1;

        public void DisconnectDevice(int id, bool log) => _open.Remove(id);

        public int SendMessage(int status, int data1, int data2, int deviceId, bool log) =>
            _open.Contains(deviceId) && status >= 0x80 && status <= 0xFF ? 3 : -1;

        public int SendData(byte[] data, int deviceId, bool log) =>
            _open.Contains(deviceId) && data is { Length: > 0 } ? data.Length : -1;

        public void Dispose()
        {
            _open.Clear();
            _initialized = false;
        }
    }
}
