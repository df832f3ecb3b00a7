/*
 * Records audio from one BASS recording device. Start initialises recording on the device id,
 * reads its channel count and starts a stereo or mono stream at the manager's sample rate, freeing
 * recording and throwing if any step fails. The static OnData callback copies each buffer into a
 * locked queue. Update, called by the manager, drains that queue and hands each chunk to the
 * manager. The class also builds the instrument registration that describes the device.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AOT;
using IZ.Core.Contexts;
using Veldetro.Core.Songs;
using Veldetro.Core.Users.Instruments;
using Un4seen.Bass;

namespace Audio.Wave.BassNet.Microphones {
    public class BassNetMicrophone : BassNetDevice, IMicrophoneDevice, IRegisterInstrument {
        private readonly BassNetMicrophoneManager _manager;

        private int _recordChannel;
        private ushort _numChannels;
        public string Name => DeviceName;

        /// <summary>
        /// With a saved device key, the microphone is selected only if its key matches. With no
        /// key, the default device counts as selected.
        /// </summary>
        public override bool IsSelected => !string.IsNullOrWhiteSpace(_manager.CurrentDeviceKey)
            ? _manager.CurrentDeviceKey == DeviceKey
            : IsDefault;

        public int SampleRate { get; private set; }

        public bool IsRecording => _recordChannel != 0;

        public InstrumentRegistration ToInstrumentRegistration() {
            return new InstrumentRegistration {
                Context = Context,
                Name = DeviceName,
                Disambiguator = DriverName,
                DeviceCategory = DeviceCategory.Microphone,
                InstrumentCategory = InstrumentCategory.Vocal,
                FlagVal = (uint)GetFlags(),
                Flags = GetFlags(),
                Microphone = this,
                SampleRate = (uint)_manager.SampleRate,
                NumChannels = _numChannels,
                Latency = 15
            };
        }

        private UserInstrumentFlags GetFlags() {
            var flags = UserInstrumentFlags.None;
            if (IsDefault) flags |= UserInstrumentFlags.IsDefault;
            if (IsSelected) flags |= UserInstrumentFlags.IsSelected;
            // Connected is reported only when the device is both connected and enabled.
            if (IsConnected && IsEnabled) flags |= UserInstrumentFlags.IsConnected;
            return flags;
        }

        public BassNetMicrophone(BassNetMicrophoneManager manager, int id, BASS_DEVICEINFO deviceInfo) : base(manager.Context, id, deviceInfo) {
            _manager = manager;
        }

        public override void Start() {
            if (IsRecording) return;
            _manager.OnStarting(this);
            if (!Bass.BASS_RecordInit(Id)) {
                Bass.BASS_RecordFree();
                throw new SystemException($"[BASS] BASS_RecordInit({Id}) failed: {Bass.BASS_ErrorGetCode()}");
            }

            var info = new BASS_RECORDINFO();
            if (!Bass.BASS_RecordGetInfo(info)) {
                Bass.BASS_RecordFree();
                throw new SystemException($"[BASS] BASS_RecordGetInfo() failed: {Bass.BASS_ErrorGetCode()}");
            }

            _numChannels = (ushort)info.Channels;
            // A device reporting a single channel is still used and is recorded as mono below.
            if (_numChannels < 2) {
                ZContexts.Warning(Log, "[BASS] microphone {mic} only has {channels} channels", this, info.Channels);
            }
            
            SampleRate = _manager.SampleRate;
            var flags = 0;
            // Asks for two channels when the device has at least two, otherwise one. Update later
            // passes the same count with each chunk.
            _recordChannel = Bass.BASS_RecordStart(SampleRate, _numChannels >= 2 ? 2 : 1, (BASSFlag)flags, RecordProc, IntPtr.Zero);
            if (_recordChannel == 0) {
                Bass.BASS_RecordFree();
                throw new SystemException($"[BASS] BASS_RecordStart({SampleRate}, {info.Channels}, 0, {nameof(OnData)}, IntPtr.Zero) failed: {Bass.BASS_ErrorGetCode()}");
            }
        } 
        
        /// <summary>
        /// Kept in a static field so the delegate handed to native code stays referenced and is not
        /// garbage-collected.
        /// </summary>
        private static readonly RECORDPROC RecordProc = OnData;
        /// <summary>
        /// Shared by all instances, so Update on any recording microphone drains every queued
        /// chunk.
        /// </summary>
        private static readonly Queue<Tuple<byte[],int>> AudioQueue = new();
        private static readonly object AudioLock = new();

        [MonoPInvokeCallback(typeof(RECORDPROC))]
        private static bool OnData(int handle, nint buffer, int length, nint user) {
            var bytes = new byte[length];
            Marshal.Copy(buffer, bytes, 0, length);
            lock (AudioLock) {
                AudioQueue.Enqueue(new Tuple<byte[],int>(bytes,length));
            }
            return true;
        }
        
        public void Update() {
            if (!IsRecording) return;
            lock (AudioLock) {
                // Chunks are delivered to listeners while the lock is held, so the callback waits
                // until delivery finishes.
                while (AudioQueue.Count > 0) {
                    (var bytes, var length) = AudioQueue.Dequeue();
                    if (bytes.Length != length) {
                        ZContexts.Warning(Log, "[BASS] mic data was {bytes} but expected {length}", bytes.Length, length);
                    }
                    _manager.OnMicrophoneDataReceived(this, bytes, _numChannels >= 2 ? 2 : 1);
                }
            }
        }

        public override void Stop() {
            // A zero channel means nothing is recording, so calling Stop twice does nothing the
            // second time.
            if(_recordChannel == 0) return;
            Bass.BASS_ChannelStop(_recordChannel);
            _recordChannel = 0;
            Bass.BASS_RecordFree();
        }
        
        public override void Dispose() {
            Stop();
            base.Dispose();
        }
    }
}
