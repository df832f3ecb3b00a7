/*
 * Keeps the output devices and the current one, refreshed by startup, main and background updates,
 * with an event for device changes.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine.Events;

namespace Audio.Wave
{
    public interface ISpeakerManager : IDisposable
    {
        List<ISpeakerDevice> AllDevices { get; }

        ISpeakerDevice CurrentDevice { get; }

        UnityEvent OnDevicesChanged { get; }

        UniTask Startup();

        UniTask Update(bool refresh);

        void BackgroundUpdate(double elapsedMs);
    }
}
