/*
 * Decides whether an exception means the native audio library failed to load or bind, and builds
 * the compatibility notice for such a failure. IsLoadFailure recurses through
 * TypeInitializationException inner exceptions.
 */
using System;

namespace Veldetro.Core.Clients
{
    public static class NativeAudioCompatibility
    {
        public const string NoticeKey = "native-audio";

        /// <summary>True when the exception means the native audio library itself could not be loaded or bound.</summary>
        public static bool IsLoadFailure(Exception ex) =>
            ex is DllNotFoundException or EntryPointNotFoundException or BadImageFormatException
            || ex is TypeInitializationException { InnerException: not null } tie && IsLoadFailure(tie.InnerException);

        public static CompatibilityNotice ForLoadFailure(Exception ex, string glibcVersion)
        {
            // A non-null glibc version wins over the exception type, so even a
            // BadImageFormatException then gets the C library reason. Without a version, that
            // exception gets the processor-or-system reason and any other gets the generic one.
            var reason = glibcVersion != null
                ? $"The native audio engine needs a newer system C library than the glibc {glibcVersion} found here."
                : ex is BadImageFormatException
                    ? "The native audio engine was built for another processor or system."
                    : "The native audio engine could not be loaded on this system.";
            return new CompatibilityNotice
            {
                Key = NoticeKey,
                Title = "Sound engine not supported",
                Reason = reason,
                UnavailableFeatures = { "Microphone input through the native audio engine", "FM, modal, macro-oscillator and resonator synth sounds" }
            };
        }
    }
}
