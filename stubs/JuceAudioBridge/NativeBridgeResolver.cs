// Stand-in loader for the native audio bridge: the library name the program's JuceAudioBridge imports resolves to libJuceAudioBridge.so, built from juce_audio_bridge.c.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Loader;

namespace JuceAudioBridgeStandIn
{
    internal static class NativeBridgeResolver
    {
        private const string Library = "libJuceAudioBridge.so";

        [ModuleInitializer]
        internal static void Install()
        {
            AssemblyLoadContext.Default.ResolvingUnmanagedDll += Resolve;
        }

        private static IntPtr Resolve(Assembly assembly, string name)
        {
            var declared = assembly.GetType("Audio.Wave.Juce.JuceAudioBridge")
                ?.GetField("PluginName", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static)
                ?.GetRawConstantValue() as string;
            if (declared == null || name != declared) return IntPtr.Zero;
            foreach (var dir in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(typeof(NativeBridgeResolver).Assembly.Location) })
                if (dir != null && NativeLibrary.TryLoad(Path.Combine(dir, Library), out var handle))
                    return handle;
            return IntPtr.Zero;
        }
    }
}
