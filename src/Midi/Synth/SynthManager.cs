/*
 * Builds synth devices from an instrument synthesizer config: it takes the synth file of the
 * single section, caches that asset locally, picks an engine from the cached file's extension and
 * asks that engine for the device.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;
using IZ.Core.Contexts;
using IZ.Core.Observability;

namespace Veldetro.Midi.Synth
{
    public class SynthManager : LogicBase
    {
        public SynthManager(IZContext context) : base(context) { }

        public async Task<IMidiSynthDevice> CreateSynth(InstrumentSynthesizer synth, int bufferSize, float gain)
        {
            // Only single-section synths are supported; zero or several sections throw.
            if(synth.Sections.Count != 1)
                throw new ArgumentException($"Invalid synth: has {synth.Sections.Count} sections");
            var soundFont = synth.Sections.First().FindSynthFile();
            var fp = await Context.App.Storage.Assets.CacheAsset(WebSoundFont.PlayedKey(soundFont));
            // Lowercased so that the engine lookup is not case sensitive, e.g. ".SFZ" becomes
            // ".sfz".
            var ext = Path.GetExtension(fp).ToLowerInvariant();
            var synthEngine = GetSynthEngine(ext);
            if(synthEngine == null)
                throw new ArgumentException($"No MIDI Synth Engine found for '{ext}' extension");
            return await synthEngine.CreateSynth(fp, bufferSize, gain);
            
        }
        
        /// <summary>
        /// Leading dots are stripped first, so ".sfz" and "sfz" both map to the sfizz engine; any
        /// other extension gives null, which CreateSynth turns into an ArgumentException.
        /// </summary>
        IMidiSynthEngine GetSynthEngine(string ext)
        {
            // trim
            while(ext.StartsWith(".")) ext = ext.Substring(1);
            return ext switch
            {
                "sfz" => Context.GetRequiredService<Sfizz.SfizzSynthEngine>(),
                _ => null
            };
        }
        
        public static void Cleanup() {}

        public override void Dispose()
        {
            Cleanup();
            base.Dispose();
        }
    }
}
