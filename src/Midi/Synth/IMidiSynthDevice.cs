/*
 * Contract for a synth that takes MIDI input and emits PCM sample buffers through a Unity event,
 * plus static factories that build one for a user instrument.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using UnityEngine;
using UnityEngine.Events;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Observability;
using Veldetro.Core.Songs;
using Veldetro.Core;
using Veldetro.Core.Synths;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Midi.Synth
{
    public interface IMidiSynthDevice : IMidiSink, IHaveContext
    {
        const float GainMult = 2f;

        public InstrumentSynthFile SynthFile { get;  }
        UnityEvent<float[]> OnPcmDataReceived { get; }
        float Gain { get; set; }

        public static Task<IMidiSynthDevice> ForInstrument(UserInstrument instrument, int bufferSize)
        {
            // An instrument with its own synthesizer uses it; otherwise the default synth for its
            // category is looked up. The instrument's gain is passed either way.
            return instrument.Synthesizer == null
                ? ForInstrumentCategory(instrument.InstrumentCategory, bufferSize, instrument.Gain)
                : ForSynthConfig(instrument.Synthesizer, bufferSize, instrument.Gain);
        }
        
        public static Task<IMidiSynthDevice> ForInstrumentCategory(InstrumentCategory instrumentType, int bufferSize, float gain = 1f)
        {
            var synthSeed = TuneLib.Find<SynthSeed>();
            return ForSynthConfig(synthSeed.DefaultForInstrumentCategory(instrumentType), bufferSize, gain);
        }

        public static Task<IMidiSynthDevice> ForSynthConfig(InstrumentSynthesizer config, int bufferSize, float gain)
        {
            // Creation goes through the SynthManager resolved from the config's own context, so
            // that service must be registered in that provider, as AddTuneMidi does.
            var synthMgr = config.Context.ServiceProvider.GetRequiredService<Synth.SynthManager>();
            return synthMgr.CreateSynth(config, bufferSize, gain);
        }
    }
}
