/*
 * Wraps the native audio plugin's exports for starting and stopping input and output devices,
 * pushing samples to the output, and listing devices. Native calls that can fail return a pointer
 * to an error message, and HandleException turns it into a JuceException, so each public start,
 * stop and push method either completes or throws. Microphone samples come back through a native
 * callback. It copies them into a managed array and forwards them to the one handler registered by
 * StartAudioInput. Device lists arrive as JSON through callbacks that clear a busy flag, and the
 * async getters poll that flag to know the result is in.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Veldetro.Core.Clients;
using AOT;
using Audio.Wave.Juce.Microphones;
using Audio.Wave.Juce.Speakers;
using Cysharp.Threading.Tasks;
using Serilog;
using IZ.Core.Contexts;
using IZ.Core.Json;

namespace Audio.Wave.Juce
{
    public static class JuceAudioBridge
    {
        private const string PluginName = "ChordzyJuce";

        private delegate void MicCallbackDelegate(IntPtr samples, int numSamples, int numChannels);

        private static Action<float[], int> _micCallback = null;
        /// <summary>
        /// Kept in a static field so the delegate handed to native code stays reachable, and is not
        /// collected, while the plugin may still call it.
        /// </summary>
        private static readonly MicCallbackDelegate MicCallback = HandleMicData;

        public delegate void LogCallbackDelegate(string message);
        [DllImport(PluginName)]
        public static extern void JuceInit(LogCallbackDelegate cb);

        public static bool IsAvailable { get; private set; }

        /// <summary>
        /// Returns null and sets IsAvailable when the native init succeeds. When loading the plugin
        /// fails, it records that native audio is unavailable and returns a notice instead of
        /// throwing. Exceptions that are not load failures propagate with IsAvailable unchanged.
        /// </summary>
        public static CompatibilityNotice TryInitialize(LogCallbackDelegate cb)
        {
            try
            {
                JuceInit(cb);
                IsAvailable = true;
                return null;
            }
            catch (Exception ex) when (NativeAudioCompatibility.IsLoadFailure(ex))
            {
                IsAvailable = false;
                var notice = NativeAudioCompatibility.ForLoadFailure(ex, GlibcVersion());
                Log.Warning("[COMPAT] {key} native audio unavailable: {reason} ({error})",
                    notice.Key, notice.Reason, ex.Message);
                return notice;
            }
        }

        public static string GlibcVersion()
        {
            return null;
        }

        public enum MicrophoneAccess { Authorized = 0, NotDetermined = 1, Denied = 2 }

        public static MicrophoneAccess GetMicrophoneAccess()
        {
            return MicrophoneAccess.Authorized;
        }


        private static string GetString(IntPtr ptr) { return Marshal.PtrToStringAnsi(ptr); }

        /// <summary>
        /// Native calls signal success with a null pointer and failure with a pointer to an ANSI
        /// error string, which is rethrown here as a JuceException.
        /// </summary>
        private static void HandleException(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero) return; // no exception
            var errorMessage = GetString(ptr) ?? "Unknown exception";
            throw new JuceException(errorMessage);
        }

        private static string EncodeString(string str)
        {
            //Unity's UTF8 String Marshaller put a BOM to the string, the char* can't decode it
            return System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes(str));
        }

        [DllImport(PluginName)]
        private static extern bool JuceHaveInputDevicesChanged();

        public delegate void DevicesCallbackDelegate(string json);
        [DllImport(PluginName)]
        private static extern void JuceGetInputDevices(DevicesCallbackDelegate cb);
        [DllImport(PluginName)]
        private static extern void JuceGetOutputDevices(DevicesCallbackDelegate cb);

        [DllImport(PluginName)]
        private static extern IntPtr JuceStartAudioOutput([MarshalAs(UnmanagedType.LPStr)] string name);

        [DllImport(PluginName)]
        private static extern IntPtr JuceStopAudioOutput();

        [DllImport(PluginName)]
        private static extern IntPtr JuceStartAudioInput([MarshalAs(UnmanagedType.LPStr)] string name, MicCallbackDelegate micCallback);

        [DllImport(PluginName)]
        private static extern IntPtr JuceStopAudioInput();

        [MonoPInvokeCallback(typeof(MicCallbackDelegate))]
        private static void HandleMicData(IntPtr ptr, int numSamples, int numChannels)
        {
            var managedArray = new float[numSamples * numChannels];
            Marshal.Copy(ptr, managedArray, 0, managedArray.Length);
            _micCallback?.Invoke(managedArray, numChannels);
        }


        [DllImport(PluginName)]
        private static extern IntPtr JucePushAudioToOutput(float[] buffer, int numSamples, int numChannels);

        [DllImport(PluginName)]
        public static extern ulong GetAudioOutputRemainingSize();

        [DllImport(PluginName)]
        public static extern void FlushAudioOutput();


        public static void StartAudioOutput(string name)
        {
            HandleException(JuceStartAudioOutput(EncodeString(name)));
        }

        /// <summary>
        /// Only one microphone handler exists at a time, so starting input replaces the previous
        /// one. The handler is set before the native start so the earliest callbacks already reach
        /// it.
        /// </summary>
        public static void StartAudioInput(string name, Action<float[], int> micCallback)
        {
            _micCallback = micCallback;
            HandleException(JuceStartAudioInput(EncodeString(name), MicCallback));
        }


        public static void StopAudioOutput() => HandleException(JuceStopAudioOutput());
        /// <summary>
        /// The handler is cleared before the native stop, so callbacks that arrive while stopping
        /// are dropped.
        /// </summary>
        public static void StopAudioInput()
        {
            _micCallback = null;
            HandleException(JuceStopAudioInput());
        }

        /// <summary>
        /// The native side takes a frame count, not a sample count: 1024 interleaved 16-bit stereo
        /// samples become 1024 floats, pushed as 512 frames.
        /// </summary>
        public static void PushAudioToOutputPcm(short[] buffer, int numChannels = 2)
        {
            var f = AudioBuffer.Pcm16ToFloat(buffer);
            HandleException(JucePushAudioToOutput(f, f.Length / numChannels, numChannels));
        }

        /// <summary>
        /// bufferLength is the count of valid samples and may be less than buffer.Length when the
        /// array is pooled; only bufferLength / numChannels frames are read.
        /// </summary>
        public static void PushAudioToOutput(float[] buffer, int bufferLength, int numChannels = 2)
        {
            HandleException(JucePushAudioToOutput(buffer, bufferLength / numChannels, numChannels));
        }


        /// <summary>
        /// Busy flag shared by GetInputDevices and the native callback; while it is true a request
        /// is in flight, and other callers wait on it.
        /// </summary>
        private static bool _gettingInputDevices = false;
        private static IZContext _inputContext = null;
        private static List<JuceMicrophoneData> _inputDevices = null;
        private static readonly DevicesCallbackDelegate InputDevicesCallback = OnInputDevices;
        [MonoPInvokeCallback(typeof(DevicesCallbackDelegate))]
        private static void OnInputDevices(string json)
        {
            _inputContext.Log.Information("[JUCE] got input devices");
            try
            {
                _inputDevices = ZJson.DeserializeObject<List<JuceMicrophoneData>>(_inputContext, json);
            }
            finally
            {
                _gettingInputDevices = false;
            }
        }

        /// <summary>
        /// Concurrent callers share one request: a second caller waits for the flag to clear and
        /// gets the same cached list. The cached list is reused when native code reports no change
        /// in input devices. Otherwise the request is made from the main thread and awaited. An
        /// empty list is returned when nothing was parsed.
        /// </summary>
        public static async UniTask<List<JuceMicrophoneData>> GetInputDevices(IZContext context)
        {
            if (_gettingInputDevices)
            {
                context.Log.Debug("[JUCE] waiting for devices already...");
                await UniTask.WaitUntil(() => !_gettingInputDevices);
                return _inputDevices ?? new List<JuceMicrophoneData>();
            }

            if (_inputDevices != null && !JuceHaveInputDevicesChanged())
            {
                return _inputDevices;
            }

            context.Log.Debug("[JUCE] list devices...");
            await UniTask.SwitchToMainThread();
            context.Log.Debug("[JUCE] list devices2...");
            try
            {
                _gettingInputDevices = true;
                _inputContext = context;
                context.Log.Debug("[JUCE] invoke input...");
                JuceGetInputDevices(InputDevicesCallback);
                await UniTask.WaitUntil(() => !_gettingInputDevices);
                context.Log.Debug("[JUCE] got devices");
                return _inputDevices ?? new List<JuceMicrophoneData>();
            }
            finally
            {
                // Clears the flag even if the wait is cancelled or faults, so a later call does
                // not wait forever.
                _gettingInputDevices = false;
            }
        }

        private static bool _gettingOutputDevices = false;
        private static IZContext _outputContext = null;
        private static List<JuceSpeakerData> _outputDevices = null;
        private static readonly DevicesCallbackDelegate OutputDevicesCallback = OnOutputDevices;
        [MonoPInvokeCallback(typeof(DevicesCallbackDelegate))]
        private static void OnOutputDevices(string json)
        {
            try
            {
                _outputDevices = ZJson.DeserializeObject<List<JuceSpeakerData>>(_outputContext, json);
            }
            finally
            {
                _gettingOutputDevices = false;
            }
        }

        /// <summary>
        /// Follows the input pattern, but it always asks native code for a fresh list and does not
        /// switch threads first.
        /// </summary>
        public static async UniTask<List<JuceSpeakerData>> GetOutputDevices(IZContext context)
        {
            if (_gettingOutputDevices)
            {
                await UniTask.WaitUntil(() => !_gettingOutputDevices);
                return _outputDevices ?? new List<JuceSpeakerData>();
            }
            
            try
            {
                _gettingOutputDevices = true;
                _outputContext = context;
                JuceGetOutputDevices(OutputDevicesCallback);
                await UniTask.WaitUntil(() => !_gettingOutputDevices);
                return _outputDevices ?? new List<JuceSpeakerData>();
            }
            finally
            {
                _gettingOutputDevices = false;
            }
        }
    }
}
