/*
 * Fetches the synth catalog the server publishes and registers one MIDI piano on the shared
 * install. It then sets each offered synth in turn as that instrument's sound and checks that the
 * saved instrument reports the same synthesizer id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using Program.Tests.Server;
using Veldetro.Client;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;
using Veldetro.Core.Users.Instruments;
using Xunit;

namespace Program.Tests.Client
{
    /// <summary>An instrument's sound, chosen from the synths the client offers and saved through the client.</summary>
    [Collection(nameof(SeededServer))]
    public class InstrumentTests
    {
        private readonly TuneUnity _tune;

        public InstrumentTests(SeededServer seeded)
        {
            _tune = ClientApp.Start(seeded.Server);
            // Refreshes the session so the requests below run with a current user.
            ClientApp.Pump(_tune.RefreshSession().AsTask()).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task EachSynthOfThePublicCatalogIsSavedAsTheInstrumentsSound()
        {
            List<InstrumentSynthesizer> offered = await ClientApp.Pump(_tune.App.Storage.Assets
                .GetResourceFromServer<List<InstrumentSynthesizer>>(SynthSeed.SynthPublicCatalogJsonResourcePath).AsTask());
            List<UserInstrument> registered = await ClientApp.Pump(_tune.BeginRequest<InstrumentMutation>().RegisterInstruments(_tune.Install,
                new List<InstrumentRegistration> { new() { Name = "Keys", DeviceCategory = DeviceCategory.Midi, InstrumentCategory = InstrumentCategory.Piano } }).Execute().AsTask());

            // The public catalog is expected to hold six synths.
            Assert.Equal(6, offered.Count);
            foreach (InstrumentSynthesizer synth in offered)
            {
                // Each save replaces the previous synth on the same instrument, the first one
                // registered.
                UserInstrument saved = await ClientApp.Pump(new AccountInstrumentClient(_tune).Synth(registered[0].Id, synth.Id).AsTask());
                Assert.Equal(synth.Id, saved.SynthesizerId);
            }
        }
    }
}
