using System;

namespace Audio.Midi.Output
{
    /// <summary>
    /// The platform's MIDI output ports. Calls give a negative number when they fail; the last
    /// argument of each asks for a log line.
    /// </summary>
    public interface IMidiOutputBridge : IDisposable
    {
        bool Init();

        int OpenVirtualPort(string name, bool log);

        void CloseVirtualPort(int id, bool log);

        int GetDeviceCount();

        string GetDeviceName(int index);

        /// <summary>Opens the port at the index and gives its id.</summary>
        int ConnectDevice(int index, bool log);

        void DisconnectDevice(int id, bool log);

        int SendMessage(int status, int data1, int data2, int deviceId, bool log);

        int SendData(byte[] data, int deviceId, bool log);
    }
}
