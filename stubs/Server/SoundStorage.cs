// Stand-in for the program's server: its sound storage (ISoundFontEditor, ISoundFontSamples): built SoundFonts and DX7 cartridges.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Veldetro.Core;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Synths;
using Veldetro.Core.Synths.Dx7;
using Veldetro.Core.Synths.Sf2;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Server
{
    /// <summary>
    /// Sound storage in memory. A saved SoundFont is composed by the program's own composer from
    /// the catalogue presets its zones name, and its .sf2 is kept at the user file key it plays
    /// from. Samples are not taken (their uploads are refused with the rules' own message), so
    /// only zones of library presets can be saved. A DX7 cartridge needs no sound file: its
    /// upload becomes one read-only synthesizer a voice, each playing the voice's patch, shared
    /// by everyone who uploads the same bytes.
    /// </summary>
    public class SoundStorage : ISoundFontEditor, ISoundFontSamples
    {
        public const string Dx7ContentType = "application/x-yamaha-dx7";

        private static readonly TimeSpan GrantLifetime = TimeSpan.FromMinutes(5);

        private readonly Dictionary<string, (string UserId, string Sha256, ScoreVersionGrant Answer)> _grants =
            new Dictionary<string, (string, string, ScoreVersionGrant)>();
        private readonly UploadedFiles _files;

        public SoundStorage(UploadedFiles files)
        {
            _files = files;
        }

        public Task<string> StorageStatus(IZContext context) => Task.FromResult(SoundFontRules.StorageAvailable);

        /// <summary>
        /// Creates (or, given an id, rewrites) the caller's SoundFont, its zones and the file it
        /// plays from; a repeated operation with the same zones answers the row it wrote.
        /// </summary>
        public async Task<SoundFont> Save(IZContext context, SoundFontInput input)
        {
            string userId = ZContexts.CurrentUserId(context);
            try
            {
                SoundFontRules.Validate(input);
                SoundFontRules.ValidateSamples(input.Zones, new Dictionary<string, SoundFontSample>(), userId);
            }
            catch (ArgumentException e)
            {
                throw new ParameterZException(context, e.Message, e);
            }
            string digest = SoundFontRules.Digest(input.Zones);
            SoundFont font = input.Id != null
                ? await Own(context, input.Id)
                : (await context.QueryFor<SoundFont>().Filter(f => f.UserId == userId && f.OperationId == input.OperationId).LoadDataModelsAsync()).FirstOrDefault();
            if (font != null && input.Id == null)
            {
                return font.ContentDigest == digest ? font : throw new ParameterZException(context, "This operation id already saved another sound");
            }
            var parts = new List<Sf2ComposerPart>();
            foreach (SoundFontZoneInput zone in input.Zones)
            {
                InstrumentSynthFile source = await DataModelLoader.LoadModelId<InstrumentSynthFile>(context, zone.SourceFileId, false);
                byte[] bank = source == null || source.DeletedAt != null || (source.UserId != null && source.UserId != userId)
                    ? null : context.App.Storage.Assets.GetResourceContents(WebSoundFont.PlayedKey(source));
                if (bank == null)
                {
                    throw new ParameterZException(context, $"Preset '{zone.SourceFileId}' is not available.");
                }
                Sf2File file = Sf2File.Read(new MemoryStream(bank));
                Sf2Preset preset = file.Presets.FirstOrDefault(p => p.Bank == source.Bank && p.Preset == source.Preset)
                    ?? throw new ParameterZException(context, $"Preset '{zone.SourceFileId}' is not in its bank.");
                parts.Add(new Sf2ComposerPart { File = file, Preset = preset, Zone = zone });
            }
            byte[] bytes;
            try
            {
                bytes = Sf2Composer.Write(Sf2Composer.Compose(input.Name, parts), new Dictionary<string, string>
                {
                    ["INAM"] = input.Name,
                    ["ICOP"] = SoundFontRules.Copyright(TuneEnv.GetTuneUser(context.CurrentIdentity)?.Username ?? userId, Array.Empty<string>()),
                });
            }
            catch (ArgumentException e)
            {
                throw new ParameterZException(context, e.Message, e);
            }
            string sha256 = SoundFontRules.Hex(SHA256.HashData(bytes));
            (string fileId, string key, string fileName) = SoundFontRules.UserFileNames(userId, sha256);
            _files.Put("/synths/" + key + ".sf2", "audio/x-soundfont", bytes);
            bool created = font == null;
            font ??= new SoundFont { Context = context, Id = ModelId.GenerateId(), UserId = userId, OperationId = input.OperationId, CreatedAt = ZEnv.Now };
            if (!created)
            {
                await context.Data.RemoveAsync((await context.QueryFor<SoundFontZone>().Filter(z => z.SoundFontId == font.Id).LoadDataModelsAsync()).ToArray());
            }
            font.Name = input.Name;
            font.InstrumentCategory = input.InstrumentCategory;
            font.Visibility = input.Visibility;
            font.License = input.License;
            font.DerivedFromFileId = input.DerivedFromFileId;
            font.ContentDigest = digest;
            font.FileId = fileId;
            font.UpdatedAt = ZEnv.Now;
            font.PublishedAt = ZEnv.Now;
            var models = new List<DataObject>();
            if (created)
            {
                models.Add(font);
            }
            if (await DataModelLoader.LoadModelId<InstrumentSynthFile>(context, fileId, false) == null)
            {
                models.Add(new InstrumentSynthFile
                {
                    Context = context, Id = fileId, UserId = userId, Name = input.Name, FileName = fileName, Extension = "sf2", WebId = fileName,
                    InstrumentCategory = input.InstrumentCategory, Visibility = input.Visibility, License = input.License, SoundFontId = font.Id,
                    Sha256 = sha256, ByteLength = bytes.LongLength, CreatedAt = ZEnv.Now, UpdatedAt = ZEnv.Now,
                });
            }
            for (int i = 0; i < input.Zones.Count; i++)
            {
                var zone = new SoundFontZone { Context = context, Id = SoundFontLibrary.ZoneId(font.Id, i) };
                input.Zones[i].CopyTo(zone, font.Id, i);
                models.Add(zone);
            }
            await context.Data.AddAsync(models.ToArray());
            await context.Data.SaveAsync();
            return font;
        }

        public async Task<SoundFont> Delete(IZContext context, string id)
        {
            SoundFont font = await Own(context, id);
            font.DeletedAt = ZEnv.Now;
            await context.Data.SaveAsync();
            return font;
        }

        public Task<List<SoundFontSample>> Mine(IZContext context)
        {
            string userId = ZContexts.CurrentUserId(context);
            return context.QueryFor<SoundFontSample>().Filter(s => s.UserId == userId && s.DeletedAt == null).LoadDataModelsAsync();
        }

        /// <summary>A grant for a DX7 cartridge; none is needed (method NONE) when its bytes are held already.</summary>
        public async Task<ScoreVersionGrant> RequestUpload(IZContext context, WebPageMediaKind kind, string contentType, string sha256, long length, string operationId)
        {
            if (kind != WebPageMediaKind.Dx7 || contentType != Dx7ContentType)
            {
                await Refuse<object>(context);
            }
            if (length <= 0 || length > Dx7Sysex.MaxFileBytes)
            {
                throw new ParameterZException(context, $"A cartridge is at most {Dx7Sysex.MaxFileBytes} bytes");
            }
            if (sha256 == null || sha256.Length != 64 || !sha256.All(Uri.IsHexDigit) || string.IsNullOrWhiteSpace(operationId))
            {
                throw new ParameterZException(context, "An upload needs the file's SHA-256 and an operation id");
            }
            sha256 = sha256.ToLowerInvariant();
            bool held = await DataModelLoader.LoadModelId<SynthAsset>(context, SynthRules.CanonicalAssetId(sha256), false) != null;
            string uploadId = ModelId.GenerateId();
            var grant = new ScoreVersionGrant
            {
                Context = context,
                UploadId = uploadId,
                Url = held ? null : $"/uploads/sounds/{uploadId}",
                UploadMethod = held ? "NONE" : "PUT",
                UploadContentType = contentType,
                UploadContentLength = length,
                ExpiresAt = ZEnv.Now + GrantLifetime,
            };
            lock (_grants)
            {
                _grants[uploadId] = (ZContexts.CurrentUserId(context), sha256, grant);
            }
            return grant;
        }

        public async Task<SoundFontUpload> CompleteUpload(IZContext context, string uploadId, string name, License? license, string attributionLine, string acceptedReportSha256)
        {
            (string UserId, string Sha256, ScoreVersionGrant Answer) grant;
            lock (_grants)
            {
                _grants.TryGetValue(uploadId ?? "", out grant);
            }
            if (grant.Answer == null || grant.UserId != ZContexts.CurrentUserId(context))
            {
                throw new NotFoundZException(context, "Upload not found");
            }
            if (grant.Answer.ExpiresAt < ZEnv.Now)
            {
                throw new ParameterZException(context, "The upload grant has expired; upload the file again");
            }
            SynthAsset asset = await DataModelLoader.LoadModelId<SynthAsset>(context, SynthRules.CanonicalAssetId(grant.Sha256), false);
            int voices = asset == null ? await AddCartridge(context, grant.Sha256, grant.Answer) : await VoiceCount(context, grant.Sha256);
            asset ??= await DataModelLoader.LoadModelId<SynthAsset>(context, SynthRules.CanonicalAssetId(grant.Sha256), false);
            List<string> synthIds = Enumerable.Range(0, voices).Select(i => SynthRules.CanonicalSynthId(grant.Sha256, 0, i)).ToList();
            await context.Data.ExecuteAtomic<TuneUser, bool>(TuneEnv.GetTuneUser(context.CurrentIdentity), async owner =>
            {
                await SynthAccess.GrantMemberships(context, owner.Id, asset, synthIds);
                return true;
            });
            lock (_grants)
            {
                _grants.Remove(uploadId);
            }
            return new SoundFontUpload { Context = context, UploadId = uploadId, Kind = WebPageMediaKind.Dx7, State = WebPageMediaState.Ready, SynthIds = synthIds };
        }

        public Task<SoundFontSample> SetLicense(IZContext context, string id, License license, string attributionLine) =>
            Refuse<SoundFontSample>(context);

        public Task<SoundFontExtract> Extract(IZContext context, string fileId, string uploadId, int bank, int preset) =>
            Refuse<SoundFontExtract>(context);

        Task<SoundFontSample> ISoundFontSamples.Delete(IZContext context, string id) => Refuse<SoundFontSample>(context);

        /// <summary>
        /// The cartridge's asset, and for each voice its patch, a file playing it and a read-only
        /// synthesizer of that file, all named by the cartridge's digest; the number of voices.
        /// </summary>
        private async Task<int> AddCartridge(IZContext context, string sha256, ScoreVersionGrant grant)
        {
            if (grant.Url == null || !_files.TryGet(grant.Url, out (string ContentType, byte[] Bytes) file))
            {
                throw new ParameterZException(context, "The file has not arrived; upload it again");
            }
            if (file.Bytes.LongLength != grant.UploadContentLength || Convert.ToHexString(SHA256.HashData(file.Bytes)).ToLowerInvariant() != sha256)
            {
                throw new ParameterZException(context, "The file that arrived is not the one announced; upload it again");
            }
            List<Dx7Voice> voices;
            try
            {
                voices = Dx7Sysex.ReadVoices(file.Bytes);
            }
            catch (Dx7FormatException e)
            {
                throw new ParameterZException(context, e.Message, e);
            }
            SynthEngineDescriptor engine = SynthEngineDescriptor.Dx7;
            var asset = new SynthAsset
            {
                Context = context, Id = SynthRules.CanonicalAssetId(sha256), Kind = SynthAssetKind.Patch, Format = "dx7",
                FormatVersion = engine.SchemaVersion.ToString(CultureInfo.InvariantCulture), Sha256 = sha256,
                ByteLength = file.Bytes.LongLength, ParserVersion = 1, StorageKey = grant.Url, CreatedAt = ZEnv.Now, UpdatedAt = ZEnv.Now,
            };
            var models = new List<DataObject> { asset };
            for (int i = 0; i < voices.Count; i++)
            {
                SynthPatchValues values = voices[i].ToPatch();
                string payload = values.ToPayload();
                string digest = values.Digest();
                string patchId = SynthRules.PatchId(engine.Kind, engine.SchemaVersion, digest);
                await context.Data.InsertIfAbsentAsync(new SynthPatch
                {
                    Context = context, Id = patchId, EngineKind = engine.Kind, SchemaVersion = engine.SchemaVersion,
                    ContentDigest = digest, Payload = payload, CreatedAt = ZEnv.Now,
                });
                var synthFile = new InstrumentSynthFile
                {
                    Context = context, Id = SynthRules.CanonicalFileId(sha256, 0, i), CanonicalAssetId = asset.Id, Name = values.Name,
                    FileName = $"patches/{digest[..40]}", Extension = asset.Format, EngineKind = engine.Kind, FormatVersion = engine.SchemaVersion,
                    PatchId = patchId, InstrumentCategory = InstrumentCategory.Synth, License = License.Reserved, Visibility = SynthVisibility.Private,
                    Sha256 = digest, ByteLength = payload.Length, CreatedAt = ZEnv.Now, UpdatedAt = ZEnv.Now,
                };
                var synth = new InstrumentSynthesizer
                {
                    Context = context, Id = SynthRules.CanonicalSynthId(sha256, 0, i), Origin = SynthOrigin.Uploaded, Package = "Uploaded",
                    Name = values.Name, InstrumentCategory = InstrumentCategory.Synth, Visibility = SynthVisibility.Private,
                    CreatedAt = ZEnv.Now, UpdatedAt = ZEnv.Now,
                };
                synth.Sections.Add(new InstrumentSynthSection { Context = context, Id = SynthRules.CanonicalSectionId(sha256, 0, i), SynthId = synth.Id, SynthFileId = synthFile.Id });
                models.Add(synthFile);
                models.Add(synth);
            }
            await context.Data.AddAsync(models.ToArray());
            await context.Data.SaveAsync();
            return voices.Count;
        }

        private static async Task<int> VoiceCount(IZContext context, string sha256)
        {
            int count = 0;
            while (await DataModelLoader.LoadModelId<InstrumentSynthesizer>(context, SynthRules.CanonicalSynthId(sha256, 0, count), false) != null)
            {
                count++;
            }
            return count;
        }

        private static async Task<SoundFont> Own(IZContext context, string id)
        {
            SoundFont font = await DataModelLoader.LoadModelId<SoundFont>(context, id, true);
            return font != null && font.DeletedAt == null && font.UserId == ZContexts.CurrentUserId(context)
                ? font : throw new NotFoundZException(context, "Sound not found");
        }

        private static Task<T> Refuse<T>(IZContext context) => throw new ParameterZException(context, SoundFontRules.StorageNotConfigured);
    }
}
