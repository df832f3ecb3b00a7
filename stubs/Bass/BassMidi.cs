// Stand-in for Un4seen.Bass.AddOn.Midi (BASSMIDI): SoundFont handles, each file checked by the program's own SF2 reader.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Un4seen.Bass.AddOn.Midi
{
    public struct BASS_MIDI_FONT
    {
        public int font;
        public int preset;
        public int bank;
    }

    public struct BASS_MIDI_FONTEX
    {
        public int font;
        public int spreset;
        public int sbank;
        public int dpreset;
        public int dbank;
        public int dbanklsb;
    }

    public static class BassMidi
    {
        private sealed class Font
        {
            public float Volume = 1f;
        }

        private const string ReaderType = "Veldetro.Core.Synths.Sf2.Sf2File, Program";
        private static readonly ConcurrentDictionary<int, Font> Fonts = new();
        private static int _next = 0x40000000;

        public static int BASS_MIDI_FontInit(string file)
        {
            if (!File.Exists(file)) return Bass.Fail<int>(BASSError.BASS_ERROR_FILEOPEN, 0);
            var read = Type.GetType(ReaderType)?.GetMethod("Read", BindingFlags.Public | BindingFlags.Static, new[] { typeof(Stream) });
            if (read == null) return Bass.Fail<int>(BASSError.BASS_ERROR_NOTAVAIL, 0);
            using var source = File.OpenRead(file);
            try
            {
                read.Invoke(null, new object[] { source });
            }
            catch (TargetInvocationException)
            {
                return Bass.Fail<int>(BASSError.BASS_ERROR_FILEFORM, 0);
            }
            var handle = Interlocked.Increment(ref _next);
            // Only a volume is kept for each handle, and the parsed SoundFont is thrown away once
            // it has been checked; BASSMIDI keeps the loaded font so that it can be used for
            // playback.
            Fonts[handle] = new Font();
            return Bass.Ok(handle);
        }

        public static bool BASS_MIDI_FontSetVolume(int handle, float volume)
        {
            if (!Fonts.TryGetValue(handle, out var font) || volume < 0) return Bass.Fail<bool>(BASSError.BASS_ERROR_HANDLE, false);
            font.Volume = volume;
            return Bass.Ok(true);
        }

        public static float BASS_MIDI_FontGetVolume(int handle) =>
            Fonts.TryGetValue(handle, out var font) ? Bass.Ok(font.Volume) : Bass.Fail<float>(BASSError.BASS_ERROR_HANDLE, -1f);

        public static bool BASS_MIDI_FontFree(int handle)
        {
            return Fonts.TryRemove(handle, out _) ? Bass.Ok(true) : Bass.Fail<bool>(BASSError.BASS_ERROR_HANDLE, false);
        }
    }
}
