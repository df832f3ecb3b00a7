/*
 * Startup extension methods: one makes a log builder record sbyte and the DryWetMidi number types
 * as plain bytes, the other registers the synth manager and the sfizz engine as singletons.
 */
using IZ.Core.Contexts;
using Microsoft.Extensions.DependencyInjection;

namespace Veldetro.Midi
{
    public static class MidiConfig
    {
        public static TBuilder WithTuneMidiLogging<TBuilder>(this TBuilder c) where TBuilder : IZ.Core.Observability.Logging.ZLogBuilder
        {
            c
                .TransformObject<sbyte>(n => (byte)n)
                .TransformObject<Melanchall.DryWetMidi.Common.SevenBitNumber>(n => (byte)n)
                .TransformObject<Melanchall.DryWetMidi.Common.FourBitNumber>(n => (byte)n)
                ;
            return c;
        }

        /// <summary>
        /// SynthManager requests SfizzSynthEngine by type when it meets an .sfz file, so both are
        /// registered together here.
        /// </summary>
        public static Microsoft.Extensions.DependencyInjection.IServiceCollection AddTuneMidi(this Microsoft.Extensions.DependencyInjection.IServiceCollection sc)
            => sc
                .AddSingleton<Midi.Synth.SynthManager>()
                .AddSingleton<Midi.Synth.Sfizz.SfizzSynthEngine>()
                ;
    }
}
