/*
 * Wraps one BASS output device. Start initialises it at the manager's sample rate, starts the
 * shared mixer and plays its stream, and Stop tears both down. The class can also record the
 * mixer's final output once per launch, only on an armed desktop test install, to a little-endian
 * 32-bit float file beside the log file. CaptureOutput(true) installs a DSP callback and a
 * free-sync on the mixer stream and starts a writer thread; the DSP turns each buffer into floats
 * in a ring buffer, and the writer drains the ring to disk. The first fault recorded closes the
 * DSP gate and is reported in a JSON sidecar that the writer writes when it ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using IZ.Core.Json;
using Lib;
using Serilog;
using IZ.Core.Contexts;
using UnityEngine;
using Stopwatch = System.Diagnostics.Stopwatch;
using Un4seen.Bass;
using Debug = UnityEngine.Debug;

namespace Audio.Wave.BassNet.Speakers;

public class BassNetSpeaker : BassNetDevice, ISpeakerDevice
{
    private readonly BassNetSpeakerManager _manager;
    /// <summary>
    /// Largest sample count, not frame count, that one DSP callback may deliver; a bigger buffer is
    /// a BufferShape fault. The ring holds 16 such callbacks, which is 1,048,576 samples.
    /// </summary>
    private const int CaptureCallbackSamples = 65536;
    private const int CaptureBufferSamples = CaptureCallbackSamples * 16;
    /// <summary>
    /// Zero means no fault. SetCaptureFault keeps only the first nonzero value, which is cast back
    /// to this enum for the result message and the JSON FaultReason.
    /// </summary>
    private enum CaptureFault
    {
        None = 0, BufferShape, Overflow, Duration, DeviceChanged, Write, Cancelled, DspInstall,
        FlushDeadline, Detach, EmptyOrCountMismatch
    }

    /// <summary>
    /// Shared by the caller, the BASS callbacks and the writer thread. _captureAccept gates the
    /// DSP, _captureStop tells the writer no more data will come, and _captureFault holds the first
    /// fault; they are accessed through Volatile or Interlocked.
    /// </summary>
    private int _captureStream, _captureDsp, _captureSync, _captureAccept, _captureStop, _captureFault;
    private int _captureRate, _captureChannels;
    /// <summary>
    /// _captureSamples counts samples pushed into the ring, and the writer checks it against what
    /// it wrote. The tick fields are Stopwatch timestamps, stored in the sidecar together with the
    /// clock frequency.
    /// </summary>
    private long _captureSamples, _captureFirstTicks, _captureLastTicks, _captureStartedTicks, _captureStoppedTicks;
    private bool _captureUsed, _captureFloat;
    private short[] _captureShorts;
    private string _captureActive = "", _captureActiveAtStart = "";
    private long _captureStartPosition, _captureStopPosition;
    private bool _captureOutputStarted, _captureStartedAtStart, _captureStartCalled;
    private FloatRingBuffer _captureRing;
    private float[] _captureScratch;
    private Thread _captureWriter;
    /// <summary>
    /// Kept in fields so the delegates stay reachable while BASS holds pointers to them. They are
    /// cleared only after a confirmed detach.
    /// </summary>
    private DSPPROC _captureCallback;
    private SYNCPROC _captureFreeCallback;
    /// <summary>
    /// Passed to both callbacks as user data, which they turn back into this instance.
    /// </summary>
    private GCHandle _captureRoot;
    private string _capturePath = "";
    private DateTime _captureStartedUtc, _captureStoppedUtc;

    public string Name => DeviceName;

    public override bool IsSelected
    {
        get
        {
            // A stored device key decides selection; with no key, the device BASS reports as
            // default counts as selected.
            if (!string.IsNullOrWhiteSpace(_manager.CurrentDeviceKey))
                return _manager.CurrentDeviceKey == DeviceKey;
            return IsDefault;
        }
    }

    /// <summary>
    /// Zero when there is no mixer; Start and capture treat zero as failure.
    /// </summary>
    private int MixerStreamId => _manager.AudioVideo.Mixer?.StreamId ?? 0;

    /// <summary>
    /// Returns (message, null) on success or (null, reason) on refusal or failure. start=true
    /// begins the single capture allowed per launch; start=false detaches, waits up to 5 s for the
    /// writer to flush, and reports the first fault if there is one.
    /// </summary>
    public async UniTask<(string, string)> CaptureOutput(bool start)
    {
        if (!TuneUnity.Singleton.IsTestInstall || Application.platform is not (RuntimePlatform.OSXPlayer or RuntimePlatform.WindowsPlayer or RuntimePlatform.LinuxPlayer)) return (null, "audio capture requires a native desktop test install");
        var launch = Environment.GetCommandLineArgs();
        // Exactly one -captureAudio argument is needed; a missing flag and a repeated flag both
        // refuse.
        if (launch.Count(a => a == "-captureAudio") != 1) return (null, "audio capture was not armed by this launch");
        if (start)
        {
            if (_captureUsed) return (null, "this launch already used its capture");
            var logPath = Array.IndexOf(launch, "-logFile");
            // The argument after -logFile must exist, be rooted and not look like a URL. For
            // example, /tmp/run.log gives /tmp/run.log.audio.f32 and the sidecar
            // /tmp/run.log.audio.f32.json.
            if (logPath < 0 || logPath + 1 >= launch.Length || !Path.IsPathRooted(launch[logPath + 1]) || launch[logPath + 1].Contains("://")) return (null, "capture needs the launch's absolute log file");
            _capturePath = Path.GetFullPath(launch[logPath + 1]) + ".audio.f32";
            if (File.Exists(_capturePath) || File.Exists(_capturePath + ".json")) return (null, "capture output already exists");
            // The writer copies floats in host byte order, so the f32le format needs a
            // little-endian host.
            if (!BitConverter.IsLittleEndian || !IsSelected || _manager.Current != this) return (null, "capture needs the current little-endian output device");
            if (!Bass.BASS_SetDevice(Id)) return (null, "selecting capture device failed: " + Bass.BASS_ErrorGetCode());
            _captureStream = MixerStreamId;
            var info = new BASS_CHANNELINFO();
            // Takes its format from the mixer stream itself and accepts only 1 to 192000 Hz and 1
            // to 8 channels.
            if (_captureStream == 0 || !Bass.BASS_ChannelGetInfo(_captureStream, info) || info.freq <= 0 || info.freq > 192000 || info.chans <= 0 || info.chans > 8) return (null, "unsupported final-device output: " + Bass.BASS_ErrorGetCode());
            _captureRate = info.freq;
            _captureChannels = info.chans;
            _captureFloat = (info.flags & BASSFlag.BASS_SAMPLE_FLOAT) != 0;
            // Set before any later step can fail, so a failed attempt still uses up this launch's
            // capture.
            _captureUsed = true;
            _captureRing = new FloatRingBuffer(CaptureBufferSamples);
            _captureScratch = new float[CaptureCallbackSamples];
            // 16-bit output is copied into this array and scaled to floats; float output goes
            // straight into the scratch.
            _captureShorts = _captureFloat ? null : new short[CaptureCallbackSamples];
            FileStream output;
            // CreateNew refuses to overwrite a file that appeared after the existence check.
            try { output = new FileStream(_capturePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read); } catch (Exception x) { return (null, "capture output cannot be created: " + x.GetType().Name); }
            _captureStartedUtc = DateTime.UtcNow;
            _captureStartPosition = Bass.BASS_ChannelGetPosition(_captureStream);
            _captureActiveAtStart = Bass.BASS_ChannelIsActive(_captureStream).ToString();
            _captureStartedAtStart = Bass.BASS_IsStarted();
            _captureStartCalled = !_captureStartedAtStart && Bass.BASS_Start(); // exact order: target, info, started state, Start, clock
            _captureStartedTicks = Stopwatch.GetTimestamp();
            _captureRoot = GCHandle.Alloc(this);
            _captureCallback = CaptureDsp;
            _captureFreeCallback = CaptureDeviceFreed;
            _captureSync = Bass.BASS_ChannelSetSync(_captureStream, BASSSync.BASS_SYNC_FREE, 0, _captureFreeCallback, GCHandle.ToIntPtr(_captureRoot));
            // Priority int.MinValue is the lowest, so this DSP runs after any other DSP on the
            // mixer and sees its final buffer.
            _captureDsp = Bass.BASS_ChannelSetDSP(_captureStream, _captureCallback, GCHandle.ToIntPtr(_captureRoot), int.MinValue);
            // On a failed install the fault is set and the capture detached, but the writer still
            // starts below, so the sidecar records the fault.
            if (_captureDsp == 0 || _captureSync == 0) { SetCaptureFault((int)CaptureFault.DspInstall); DetachCapture(); }
            else Volatile.Write(ref _captureAccept, 1);
            var self = this;
            try { _captureWriter = new Thread(() => self.WriteCapture(output)) { IsBackground = true, Name = "speaker-output-capture" }; _captureWriter.Start(); }
            catch (Exception) { SetCaptureFault((int)CaptureFault.Write); DetachCapture(); output.Dispose(); _captureWriter = null; return (null, "capture writer could not start"); }
            return _captureFault == 0 ? ("capture started", null) : (null, "final-device DSP could not be installed");
        }

        var writer = _captureWriter;
        if (!_captureUsed || writer == null) return (null, "capture has not started");
        // Also true after a failed DSP install or after Stop, since both of them detach.
        if (Volatile.Read(ref _captureStop) != 0) return (null, "capture has already stopped");
        DetachCapture();
        // Join runs on the thread pool so the caller's context is not blocked; it returns false
        // after 5000 ms.
        var complete = await Task.Run(() => writer.Join(5000));
        if (!complete) SetCaptureFault((int)CaptureFault.FlushDeadline);
        return complete && _captureFault == 0 ? ("capture completed", null) : (null, "capture invalid: " + (CaptureFault)_captureFault);
    }

    /// <summary>
    /// Compare-and-set against zero keeps the first fault. The gate is closed on every call, so
    /// later DSP calls drop their data.
    /// </summary>
    private void SetCaptureFault(int fault)
    {
        Interlocked.CompareExchange(ref _captureFault, fault, 0);
        Volatile.Write(ref _captureAccept, 0);
    }

    /// <summary>
    /// Called by BASS on its mixing thread for each output buffer, with length in bytes; it only
    /// reads the buffer.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(DSPPROC))]
    private static void CaptureDsp(int handle, int channel, IntPtr buffer, int length, IntPtr user)
    {
        var self = (BassNetSpeaker)GCHandle.FromIntPtr(user).Target;
        if (self == null || Volatile.Read(ref self._captureAccept) == 0) return;
        // A null buffer is treated like a device change.
        if (buffer == IntPtr.Zero) { self.SetCaptureFault((int)CaptureFault.DeviceChanged); return; }
        int bytesPerSample = self._captureFloat ? 4 : 2;
        int count = length / bytesPerSample;
        // The buffer must be a positive whole number of frames that fits the scratch. Stereo
        // float, for example, needs a length that is a multiple of 8 and at most 262,144 bytes.
        if (length <= 0 || length % (bytesPerSample * self._captureChannels) != 0 || count > CaptureCallbackSamples) { self.SetCaptureFault((int)CaptureFault.BufferShape); return; }
        // Caps the capture at 60 s of audio; at 48000 Hz stereo that is 5,760,000 samples.
        long maxSamples = (long)self._captureRate * self._captureChannels * 60;
        if (Interlocked.Read(ref self._captureSamples) + count > maxSamples) { self.SetCaptureFault((int)CaptureFault.Duration); return; }
        var ring = self._captureRing;
        // Checked before converting, so a full ring drops the whole buffer rather than part of it.
        if (ring.AvailableToWrite < count) { self.SetCaptureFault((int)CaptureFault.Overflow); return; }
        var shorts = self._captureShorts;
        // Signed 16-bit values are divided by 32768, so -32768 becomes -1.0 and 32767 becomes
        // about 0.99997.
        if (shorts != null) { Marshal.Copy(buffer, shorts, 0, count); for (int z = 0; z < count; z++) self._captureScratch[z] = shorts[z] / 32768f; }
        else Marshal.Copy(buffer, self._captureScratch, 0, count);
        long now = Stopwatch.GetTimestamp();
        // The first timestamp is set only while it is still zero; the last one is overwritten on
        // each accepted buffer.
        Interlocked.CompareExchange(ref self._captureFirstTicks, now, 0); Interlocked.Exchange(ref self._captureLastTicks, now);
        int written = ring.Write(self._captureScratch.AsSpan(0, count));
        Interlocked.Add(ref self._captureSamples, written);
        if (written != count) self.SetCaptureFault((int)CaptureFault.Overflow);
    }

    /// <summary>
    /// BASS calls this when the mixer stream is freed; a null target is ignored.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(SYNCPROC))]
    private static void CaptureDeviceFreed(int handle, int channel, int data, IntPtr user) => ((BassNetSpeaker)GCHandle.FromIntPtr(user).Target)?.SetCaptureFault((int)CaptureFault.DeviceChanged);

    /// <summary>
    /// Closes the gate, snapshots the mixer's position, activity and started state for the sidecar,
    /// then removes the callbacks. Only when the lock and both removals succeed is the handle freed
    /// and are the callback fields cleared; otherwise they stay rooted and Detach is recorded.
    /// </summary>
    private void DetachCapture()
    {
        Volatile.Write(ref _captureAccept, 0);
        if (_captureStream != 0)
        {
            _captureStopPosition = Bass.BASS_ChannelGetPosition(_captureStream);
            _captureActive = Bass.BASS_ChannelIsActive(_captureStream).ToString();
            _captureOutputStarted = Bass.BASS_IsStarted();
        }
        bool callbackExited = false;
        if (_captureStream != 0)
        {
            // The removals happen under the channel lock, so they cannot overlap a DSP call in
            // progress.
            bool locked = Bass.BASS_ChannelLock(_captureStream, true);
            bool dspRemoved = _captureDsp == 0 || Bass.BASS_ChannelRemoveDSP(_captureStream, _captureDsp);
            bool syncRemoved = _captureSync == 0 || Bass.BASS_ChannelRemoveSync(_captureStream, _captureSync);
            if (locked) Bass.BASS_ChannelLock(_captureStream, false);
            callbackExited = locked && dspRemoved && syncRemoved;
            if (callbackExited) { if (_captureRoot.IsAllocated) _captureRoot.Free(); _captureDsp = _captureSync = _captureStream = 0; _captureCallback = null; _captureFreeCallback = null; }
            else SetCaptureFault((int)CaptureFault.Detach);
        }
        _captureStoppedUtc = DateTime.UtcNow;
        _captureStoppedTicks = Stopwatch.GetTimestamp();
        // The stop flag is written last, after the stop timestamps, which the writer puts into the
        // sidecar.
        Volatile.Write(ref _captureStop, 1);
    }

    /// <summary>
    /// Runs on the writer thread. It drains the ring in chunks of 4096 samples until stop is set
    /// and the ring is empty, then writes the JSON sidecar.
    /// </summary>
    private void WriteCapture(FileStream output)
    {
        long bytes = 0; var floats = new float[4096]; var raw = new byte[floats.Length * 4];
        try
        {
            using (output)
            {
                var deadline = Stopwatch.StartNew();
                // Keeps draining after stop, so samples already queued still reach the file.
                while (Volatile.Read(ref _captureStop) == 0 || _captureRing.AvailableToRead > 0)
                {
                    // A 60 s wall-clock limit applies while the capture is still open.
                    if (deadline.Elapsed.TotalSeconds >= 60 && Volatile.Read(ref _captureStop) == 0) SetCaptureFault((int)CaptureFault.Duration);
                    int n = _captureRing.Read(floats);
                    // Each chunk is copied to bytes in host order, which the little-endian check
                    // makes f32le.
                    if (n > 0) { Buffer.BlockCopy(floats, 0, raw, 0, n * 4); output.Write(raw, 0, n * 4); bytes += n * 4; }
                    else { if (_captureFault != 0) break; Thread.Sleep(2); }
                }
                output.Flush();
            }
        }
        catch (Exception) { SetCaptureFault((int)CaptureFault.Write); }
        long samples = bytes / 4;
        // Complete needs no fault, a finished stop, at least one sample, a file count equal to the
        // DSP's count, and whole frames. For example, 96,000 stereo samples give 48,000 frames.
        bool complete = _captureFault == 0 && Volatile.Read(ref _captureStop) != 0 && samples > 0 && samples == Interlocked.Read(ref _captureSamples) && samples % _captureChannels == 0;
        if (!complete && _captureFault == 0) SetCaptureFault((int)CaptureFault.EmptyOrCountMismatch);
        // The sidecar is written even after a fault; a failure here is recorded as Write.
        try { File.WriteAllText(_capturePath + ".json", new Dictionary<string, object> {
            ["Complete"] = complete, ["Fault"] = _captureFault, ["FaultReason"] = ((CaptureFault)_captureFault).ToString(), ["DeviceId"] = Id,
            ["DeviceName"] = DeviceName, ["SampleRate"] = _captureRate, ["Channels"] = _captureChannels,
            ["Format"] = "f32le", ["Samples"] = samples, ["Frames"] = samples / _captureChannels,
            ["Bytes"] = bytes, ["StartedUtc"] = _captureStartedUtc, ["StoppedUtc"] = _captureStoppedUtc,
            ["FirstCallbackTicks"] = Interlocked.Read(ref _captureFirstTicks), ["LastCallbackTicks"] = Interlocked.Read(ref _captureLastTicks),
            ["StartedTicks"] = _captureStartedTicks, ["StoppedTicks"] = _captureStoppedTicks,
            ["ClockFrequency"] = Stopwatch.Frequency, ["MixerStartBytes"] = _captureStartPosition,
            ["MixerStopBytes"] = _captureStopPosition, ["MixerActive"] = _captureActive,
            ["OutputStarted"] = _captureOutputStarted, ["MixerActiveAtStart"] = _captureActiveAtStart,
            ["OutputStartedAtStart"] = _captureStartedAtStart, ["OutputStartCalled"] = _captureStartCalled }.SerializeObject()); }
        catch (Exception) { SetCaptureFault((int)CaptureFault.Write); }
    }

    public BassNetSpeaker(BassNetSpeakerManager manager, int id, BASS_DEVICEINFO deviceInfo) : base(
        manager.Context, id, deviceInfo)
    {
        _manager = manager;
    }

    /// <summary>
    /// Initialises the BASS device at the manager's sample rate, starts the mixer and plays its
    /// stream. It throws if any step fails, calling Stop first when play fails.
    /// </summary>
    public override void Start()
    {
        _manager.OnStarting(this);
        var result = Bass.BASS_Init(Id, (int)_manager.SampleRate, BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero);
        if (!result)
        {
            throw new SystemException(
                $"BASS_Init({Id}, {_manager.SampleRate}, {BASSInit.BASS_DEVICE_DEFAULT}, IntPtr.Zero) failed: {Bass.BASS_ErrorGetCode()}");
        }

        ZContexts.Information(Log, "[NATIVE-STARTUP] speaker started {device}", DeviceName);

        _manager.AudioVideo.Mixer?.Start();
        if (MixerStreamId == 0)
        {
            throw new ArgumentException("BASS has no Mixer");
        }

        result = Bass.BASS_ChannelPlay(MixerStreamId, false);
        if (!result)
        {
            Stop();
            throw new SystemException($"BASS_ChannelPlay({MixerStreamId}, false) failed: {Bass.BASS_ErrorGetCode()}");
        }

        ZContexts.Debug(Log, "[BASS] created speaker mixer for {speaker}", this);
    }

    public void AddStream(BassNetStream stream)
    {
        _manager.AudioVideo.Mixer?.AddStream(stream);
        stream.Speaker = this;
    }

    public void RemoveStream(BassNetStream stream)
    {
        _manager.AudioVideo.Mixer?.RemoveStream(stream);
    }

    /// <summary>
    /// Cancels a capture still running, stops the mixer and frees BASS, then waits up to 5 s for
    /// the writer.
    /// </summary>
    public override void Stop()
    {
        if (_captureUsed && Volatile.Read(ref _captureStop) == 0)
        {
            SetCaptureFault((int)CaptureFault.Cancelled);
            DetachCapture();
        }
        _manager.AudioVideo.Mixer?.Stop();
        var freed = Bass.BASS_Free();
        // The handle is freed only when BASS_Free succeeded; otherwise it stays allocated and
        // Detach is recorded.
        if (_captureRoot.IsAllocated)
        {
            if (freed) _captureRoot.Free();
            else SetCaptureFault((int)CaptureFault.Detach);
        }
        if (_captureWriter != null && !_captureWriter.Join(TimeSpan.FromSeconds(5)))
            SetCaptureFault((int)CaptureFault.FlushDeadline);
            
    }

    /// <summary>
    /// Stop runs before the base dispose, so capture and BASS are shut down first.
    /// </summary>
    public override void Dispose()
    {
        Stop();
        base.Dispose();
    }
}
