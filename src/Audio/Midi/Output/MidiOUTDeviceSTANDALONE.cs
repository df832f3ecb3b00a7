/*
 * Keeps a set of open port ids, and Init must come first. Each virtual port opened, and each
 * connect to the single listed port, takes the next id from a counter starting at 0. Messages go
 * only to open ids; each accepted message is logged as hex and reported by its byte count.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;
using static IZ.Core.Contexts.ZContexts;

namespace Audio.Midi.Output
{
    /// <summary>
    /// The desktop MIDI output layer. This build has no platform MIDI port, so it lists one
    /// virtual output port; it and the virtual ports it opens take messages and log them.
    /// </summary>
    public class MidiOUTDeviceSTANDALONE : IMidiOutputBridge
    {
        private const string PortName = "Virtual MIDI output";
        private readonly IZLogger _log;
        private readonly HashSet<int> _open = new();
        private bool _initialized;
        private int _nextId;

        public MidiOUTDeviceSTANDALONE(IZLogger log) => _log = log;

        public bool Init() => _initialized = true;

        public int OpenVirtualPort(string name, bool log)
        {
            // Before Init, or without a name, this gives -1.
            if (!_initialized || string.IsNullOrEmpty(name)) return -1;
            var id = _nextId++;
            _open.Add(id);
            return id;
        }

        public void CloseVirtualPort(int id, bool log) => _open.Remove(id);

        public int GetDeviceCount() => 1;

        /// <summary>
        /// Any index but 0 throws.
        /// </summary>
        public string GetDeviceName(int index) => index == 0 ? PortName : throw new ArgumentOutOfRangeException(nameof(index), index, "one MIDI output port");

        public int ConnectDevice(int index, bool log) => index == 0 ? OpenVirtualPort(PortName, log) : -1;

        public void DisconnectDevice(int id, bool log) => _open.Remove(id);

        /// <summary>
        /// Only status bytes from 0x80 to 0xFF pass, and data values are cast to bytes, keeping
        /// their low 8 bits. Example: 0x90, 60, 100 sends 90 3C 64 and gives 3.
        /// </summary>
        public int SendMessage(int status, int data1, int data2, int deviceId, bool log) =>
            _open.Contains(deviceId) && status >= 0x80 && status <= 0xFF ? SendData(new[] { (byte)status, (byte)data1, (byte)data2 }, deviceId, log) : -1;

        public int SendData(byte[] data, int deviceId, bool log)
        {
            if (!_open.Contains(deviceId) || data is not { Length: > 0 }) return -1;
            Information(_log, "[MIDI] output port {id} took {message}", deviceId, Convert.ToHexString(data));
            return data.Length;
        }

        public void Dispose()
        {
            _open.Clear();
            // After Dispose, opening fails until Init runs again.
            _initialized = false;
        }
    }
}
