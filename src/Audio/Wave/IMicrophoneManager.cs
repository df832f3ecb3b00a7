using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine.Events;

namespace Audio.Wave
{
    public interface IMicrophoneManager : IDisposable
    {
        List<IMicrophoneDevice> AllDevices { get; }

        IMicrophoneDevice CurrentDevice { get; }

        /// <summary>Raised on the main thread with the device, its PCM bytes and its channel count.</summary>
        UnityEvent<IMicrophoneDevice, byte[], int> OnDataReceived { get; }

        UniTask Startup();

        UniTask Update(bool refresh);

        void BackgroundUpdate(double elapsedMs);
    }
}
