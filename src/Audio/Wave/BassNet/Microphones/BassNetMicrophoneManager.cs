/*
 * Lists BASS recording devices as BassNetMicrophone instances through the base device manager and
 * keeps the selected device key in preferences. Each Update first lets the base class refresh,
 * then has every microphone drain its queued audio. That audio comes back through
 * OnMicrophoneDataReceived and is raised through OnDataReceived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Audio.Wave.BassNet.Speakers;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Serilog;
using Serilog.Sinks.Unity3D;
using Veldetro.Core.Users.Instruments;
using Un4seen.Bass;
using UnityEngine;
using UnityEngine.Events;

namespace Audio.Wave.BassNet.Microphones {
    public class BassNetMicrophoneManager : BassNetDeviceManager<BassNetMicrophone>, IMicrophoneManager {

        public BassNetMicrophoneManager(AudioVideoManager context) : base(context) { }
        public List<IMicrophoneDevice> AllDevices => All.Cast<IMicrophoneDevice>().ToList();

        public IMicrophoneDevice CurrentDevice => Current;
        public override string? CurrentDeviceKey { get => AudioVideo.Prefs.CurrentMicrophone; set => AudioVideo.Prefs.CurrentMicrophone = value; }
        
        private BassNetPipe? _pipeBack;
        
        public UnityEvent<IMicrophoneDevice, byte[],int> OnDataReceived { get; } = new();
        
        private void CreatePipeBack() {
            // The pipe is created lazily on the first received chunk and kept until Dispose; later
            // calls return early.
            if (_pipeBack != null) return;

            _pipeBack = new BassNetPipe(AudioVideo);
            _pipeBack.Register();
        }

        protected override int GetDeviceCount() => Bass.BASS_RecordGetDeviceCount();

        public void OnMicrophoneDataReceived(BassNetMicrophone microphone, byte[] data, int numChannels) {
            CreatePipeBack();
            // The third argument is the channel count the recording was started with.
            OnDataReceived.Invoke(microphone, data, numChannels);
        }

        protected override BASS_DEVICEINFO? GetDeviceInfo(int i) {
            var info = new BASS_DEVICEINFO();
            // Returns null when BASS reports no information for that index.
            return Bass.BASS_RecordGetDeviceInfo(i, info) ? info : null;
        }

        protected override BassNetMicrophone CreateDevice(int i, BASS_DEVICEINFO info) => new(this, i, info);

        public override async UniTask Update(bool refresh) {
            await base.Update(refresh);
            // Every microphone is polled, but Update returns at once for microphones that are not
            // recording.
            foreach (var mic in All) {
                mic.Update();
            }
        }
        
        public override void Dispose() {
            // The pipe is disposed only if audio was ever received, since that is when it is
            // created.
            _pipeBack?.Dispose();
            base.Dispose();
        }
    }
}
