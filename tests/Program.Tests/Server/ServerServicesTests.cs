using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IZ.Client.Queries;
using IZ.Core;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils.Http;
using Lib.Networking;
using UnityEngine.Networking;
using Veldetro.Client;
using Veldetro.Core.Analytics;
using Veldetro.Core.Auth;
using Veldetro.Core.Payments;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Synths;
using Veldetro.Core.Synths.Dx7;
using Veldetro.Core.Synths.Sf2;
using Veldetro.Core.WebPages.Editing;
using Veldetro.Server;
using Xunit;

namespace Program.Tests.Server
{
    [Collection(nameof(SeededServer))]
    public class ServerServicesTests
    {
        /// <summary>The seeded twinkle score without its DOCTYPE, which the program's reader refuses in an upload.</summary>
        private static byte[] Twinkle() => Encoding.UTF8.GetBytes(string.Join("\n", File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory,
            "Resources", "web_pages", "sheet-music", "traditional", "twinkle-twinkle", "twinkle-twinkle.xml")).Where(l => !l.StartsWith("<!DOCTYPE"))));

        /// <summary>
        /// The fixture's server, whose accounts and data persist across the tests in the
        /// collection; that is why each test uses a distinct name.
        /// </summary>
        private readonly StandInServer _server;

        public ServerServicesTests(SeededServer seeded)
        {
            _server = seeded.Server;
        }

        /// <summary>A signed-up account that confirmed its email, as its own client.</summary>
        private Task<(IZContext Client, string UserId)> Confirmed(string name) => Confirmed(_server, name);

        /// <summary>
        /// Signs up from a client for install-name, then makes a second client carrying the session
        /// token and verifies the account with it.
        /// </summary>
        internal static async Task<(IZContext Client, string UserId)> Confirmed(StandInServer server, string name, string password = "pw")
        {
            TuneSession session = await ServerTests.Client(server, "install-" + name).BeginRequest<AuthMutation>()
                .SignUp(new SignUpArgs { Username = name, Email = name + "@example.com", Password = password }).Execute();
            IZContext client = ServerTests.Client(server, "install-" + name, session.Token);
            // The last outbox message for this user holds the verification code; taking the last
            // one picks the newest if several were sent.
            string code = server.Sessions.Outbox.Last(m => m.UserId == session.User.Id).Code;
            await client.BeginRequest<AuthMutation>().UserVerify(new VerifyUserCodeArgs { UserId = session.User.Id, Code = code }).Execute();
            return (client, session.User.Id);
        }

        private async Task<ScoreVersion> UploadAsSubscriber(IZContext client, string userId)
        {
            // An active subscription is written straight into the server's data and saved before
            // the upload, since the server refuses an upload without one, as the next test shows.
            await _server.RootContext.Data.AddAsync(new PaymentSubscription
            {
                Context = _server.RootContext, Id = ModelId.GenerateId(), UserId = userId, Status = "active", StartDate = ZEnv.Now,
            });
            await _server.RootContext.Data.SaveAsync();
            // Sends the twinkle bytes under a .musicxml name, with the content type ScoreUploads
            // gives for that name.
            return await ScoreUploads.UploadNewAsync(client, "", "twinkle.musicxml", Twinkle(), ScoreUploads.ContentTypeFor("twinkle.musicxml"));
        }

        [Fact]
        public async Task ASubscribersUploadIsReleasedAsTheirOwnPlayableScore()
        {
            (IZContext client, string userId) = await Confirmed("dora");

            ScoreVersion version = await UploadAsSubscriber(client, userId);
            Score mine = Assert.Single(await client.BeginRequest<SongsQuery>().MyScores().Execute());
            // Loads the score again by id to get the full score, parts included.
            Score score = await client.BeginRequest<SongsQuery>().GetScore(mine.Id).Execute("Score");

            Assert.Equal(ScoreVersionState.Released, version.State);
            // The first upload is version 1 and is already the released one.
            Assert.Equal(1u, score.ReleasedVersionNumber);
            Assert.NotEmpty(score.Parts);
        }

        [Fact]
        public async Task AnUploadWithoutASubscriptionIsRefusedWithThePlansMessageAndLeavesNoScore()
        {
            (IZContext client, _) = await Confirmed("ezra");

            // AsTask turns the upload's result into a Task so ThrowsAsync can await it.
            var e = await Assert.ThrowsAsync<GraphException>(() => ScoreUploads.UploadNewAsync(client, "", "twinkle.musicxml",
                Twinkle(), ScoreUploads.ContentTypeFor("twinkle.musicxml")).AsTask());

            // The first GraphQL error carries the server's subscriber-required text, and no score
            // is left behind.
            Assert.Equal(SongsMutation.SubscriberRequired, e.Errors[0].Message);
            Assert.Empty(await client.BeginRequest<SongsQuery>().MyScores().Execute());
        }

        [Fact]
        public async Task ADeletedScoreLeavesItsOwnersList()
        {
            (IZContext client, string userId) = await Confirmed("fay");
            await UploadAsSubscriber(client, userId);
            string scoreId = Assert.Single(await client.BeginRequest<SongsQuery>().MyScores().Execute()).Id;

            // Deleting returns the score with DeletedAt set, and the score no longer shows in
            // MyScores.
            Score tombstone = await client.BeginRequest<SongsMutation>().ScoreDelete(scoreId).Execute();

            Assert.NotNull(tombstone.DeletedAt);
            Assert.Empty(await client.BeginRequest<SongsQuery>().MyScores().Execute());
        }

        [Fact]
        public async Task TheTrafficVerdictComesFromTheOriginInTheSettingsAndAsksConsentForAnUnknownCountry()
        {
            IZContext client = ServerTests.Client(_server, "install-v");
            // The origin comes from the production environment and the server's app URL; the
            // settings' traffic type must come back through it.
            string origin = TrackingVerdict.OriginFor(ZEnvironment.Production, _server.App.Url);

            // FetchAsync calls this delegate once per attempt; each call does a GET of
            // /api/traffic and wraps either the body text or the transfer failure.
            TrackingVerdict verdict = await TrackingVerdict.FetchAsync(client, async attempt =>
            {
                using UnityWebRequest request = UnityWebRequest.Get($"{origin}/api/traffic");
                TransferFailure failure = await UnityTransfer.SendAsync(request, TransferPolicy.Default, null, TrackingVerdict.FetchOperation, attempt);
                return failure == null ? TransferAttempt<string>.Ok(request.downloadHandler.text) : TransferAttempt<string>.Failed(failure);
            });

            Assert.Equal(_server.Settings.TrafficType, verdict.TrafficType);
            // The verdict maps to consent being required for an unknown country, while marketing
            // is left country-free.
            Assert.Equal(TrackingPolicyKind.ConsentRequired, verdict.ToPolicy().Kind);
            Assert.True(verdict.MarketingCountryFree);
        }

        /// <summary>The steps of the synthesizer screen's cartridge import: grant, PUT unless none is needed, completion.</summary>
        private async Task<SoundFontUpload> UploadDx7(IZContext client, byte[] cartridge)
        {
            // The content hash names both the grant request and its operation id, so identical
            // cartridges send identical requests.
            string sha256 = ScoreUploads.Sha256Hex(cartridge);
            ScoreVersionGrant grant = await client.BeginRequest<SynthMutation>()
                .RequestSoundFontUpload(WebPageMediaKind.Dx7, SoundStorage.Dx7ContentType, sha256, cartridge.Length, "dx7-" + sha256).Execute();
            // A grant whose method is NONE skips the PUT and goes straight to completion.
            // Otherwise the bytes go to the granted URL with the grant's content type, and the
            // transfer must report no failure.
            if (grant.UploadMethod != "NONE")
            {
                using UnityWebRequest put = UnityWebRequest.Put(_server.App.ApiUrl + grant.Url, cartridge);
                put.SetRequestHeader("Content-Type", grant.UploadContentType);
                Assert.Null(await UnityTransfer.SendAsync(put, TransferPolicy.Default, null, ScoreUploads.PutOperation, 1));
            }
            return await client.BeginRequest<SynthMutation>().CompleteSoundFontUpload(grant.UploadId, "starters.syx").Execute();
        }

        [Fact]
        public async Task ADx7CartridgeBecomesOneSynthAVoiceSharedByEveryoneWhoUploadsIt()
        {
            // A full bank of the starter voices, uploaded by two separate accounts.
            byte[] cartridge = Dx7Sysex.WriteBank(Dx7Voices.Starters);
            (IZContext gus, _) = await Confirmed("gus");
            (IZContext hal, _) = await Confirmed("hal");

            SoundFontUpload first = await UploadDx7(gus, cartridge);
            SoundFontUpload again = await UploadDx7(hal, cartridge);
            InstrumentSynthesizer bass = await hal.BeginRequest<SynthQuery>().GetSynth(again.SynthIds[1]).Execute("Me");

            // A DX7 bank holds 32 voices, one synth each; the second uploader gets the same ids,
            // so the synths are shared rather than copied.
            Assert.Equal(32, first.SynthIds.Count);
            Assert.Equal(first.SynthIds, again.SynthIds);
            // Index 1 is the pluck bass; names are compared trimmed because DX7 voice names are
            // padded with spaces.
            Assert.Equal(Dx7Voices.PluckBass.Name.Trim(), bass.Name.Trim());
            Assert.Equal(SynthEngineKind.Dx7, bass.Sections.Single().SynthFile.EngineKind);
        }

        [Fact]
        public async Task ASoundFontSavedByTheBuilderIsServedAtTheKeyItPlaysFrom()
        {
            (IZContext ivy, _) = await Confirmed("ivy");
            // One zone over keys 21–108, the 88 piano keys, transposed by 12.
            var input = new SoundFontInput
            {
                Name = "Soft Grand", InstrumentCategory = InstrumentCategory.Piano, Visibility = SynthVisibility.Private, OperationId = "build-1",
                Zones = { new SoundFontZoneInput { SourceFileId = "GeneralUserGS-000-000-Stereo_Grand", KeyLow = 21, KeyHigh = 108, VelocityHigh = 127, Transpose = 12 } },
            };

            // Storage status is read before saving and is expected to report storage as available.
            string status = await ivy.BeginRequest<SynthQuery>().GetStorageStatus().Execute();
            SoundFont font = await ivy.BeginRequest<SynthMutation>().SaveSoundFont(input).Execute();
            // The saved file is loaded straight from the server's data to work out the key it
            // plays from.
            InstrumentSynthFile file = await DataModelLoader.LoadModelId<InstrumentSynthFile>(_server.RootContext, font.FileId, false);
            using UnityWebRequest get = UnityWebRequest.Get(_server.App.ApiUrl + "/" + WebSoundFont.PlayedKey(file));
            Assert.Null(await UnityTransfer.SendAsync(get, TransferPolicy.Default, null, "SoundFontGet", 1));
            // The served bytes must parse as SF2, with one preset named after the input and every
            // zone within 21–108.
            Sf2Preset preset = Assert.Single(Sf2File.Read(new MemoryStream(get.downloadHandler.data)).Presets);

            Assert.Equal(SoundFontRules.StorageAvailable, status);
            Assert.Equal("Soft Grand", preset.Name);
            Assert.NotEmpty(preset.Zones);
            Assert.All(preset.Zones, z => Assert.True(z.KeyLow >= 21 && z.KeyHigh <= 108));
        }
    }
}
