using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.Json;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths;

/// <summary>
/// The general collection of app synthesizers.
///  - Stubs for all known synth files are loaded from the resource catalogue, used by anything that
///    needs an instrument, eg the default synthesizer for a category
///  - After seeding, public synthesizers are synced with the committed catalogue, promoted when
///    admitted, and stamped with their ledger license
/// </summary>
public class SynthSeed : DataSeed<InstrumentSynthesizer, SynthStub>, IDefineSynths
{
    /// <summary>
    /// SoundFont file name preferred when picking a default synthesizer for a category.
    /// </summary>
    public const string DefaultSoundFont = "GeneralUserGS";

    /// <summary>
    /// Id of the default drum kit.
    /// </summary>
    public const string DefaultDrumKit = "FluidR3-GM-128-000-Standard";

    /// <summary>
    /// SoundFont used by the web player for drums.
    /// </summary>
    public const string WebDrumFont = "FluidR3_GM";

    /// <summary>
    /// The web player's drum kit notes: kick, snare, hat, ride,
    /// crash, tom low & hi, and cowbell.
    /// </summary>
    public static readonly int[] WebDrumNotes = [36, 38, 42, 46, 51, 37, 49, 56];


    /// <summary>
    /// One catalogue entry: the synth id and its web player id.
    /// </summary>
    public sealed class Default
    {
        public string Id { get; }
        public string WebId { get; }

        public Default(string id, string webId)
        {
            Id = id;
            WebId = webId;
        }
    }

    /// <summary>
    /// The default synths of each ```InstrumentCategory``` that has one.
    /// </summary>
    public static readonly IReadOnlyDictionary<InstrumentCategory, Default> Defaults =
        new Dictionary<InstrumentCategory, Default>
        {
            [InstrumentCategory.Piano] = new("GeneralUserGS-000-000-Stereo_Grand", "0000_GeneralUserGS_sf2_file"),
            // Midi 115, wood clack; a good all-purpose percussion sound.
            [InstrumentCategory.Percussion] = new("GeneralUserGS-000-115-Wood_Block", "1150_GeneralUserGS_sf2_file"),
        };
    
    /// <summary>
    /// The web player id of ```category```'s default.
    /// </summary>
    public static string? DefaultWebId(InstrumentCategory category)
        => Defaults.TryGetValue(category, out var d) ? d.WebId : null;

    public override bool StubOnClient => true;
    private List<SynthStub>? _synths;

    /// <summary>The full load of all known synths.</summary>
    public List<SynthStub> All => _synths ??= Load();

    /// <summary>All files for all synths.</summary>
    public List<InstrumentSynthFile> AllFiles =>
        All.SelectMany(s => s.Data.Sections).Select(s => s.SynthFile).ToList();
    
    /// <summary>
    /// Catalogue of public synth files, shipped as a resource; eg:
    /// {
    ///   "id": "GeneralUserGS-000-000-Stereo_Grand",
    ///   "name": "000-000-Stereo_Grand",
    ///   "soundFont": "GeneralUserGS",
    ///   "gmBankNumber": 0,
    ///   "gmProgramNumber": 0,
    ///   "gmDisplayName": "Acoustic Grand Piano",
    ///   "instrumentCategory": 1, // Piano
    ///   "webId": ""
    /// }
    /// </summary>
    public const string SynthFilesJsonFn = "files.json";

    /// <summary>
    /// The committed public catalogue of synthesizers.
    /// </summary>
    public const string SynthPublicCatalogJsonFn = "public-catalog.json";

    /// <summary>Fetch the query for the full synth seed, including all sections and synth files</summary>
    protected override IZQueryable<InstrumentSynthesizer> FetchQuery() =>
        base.FetchQuery()
            .Fetch(s => s.Sections)
            .ThenFetch(s => s.SynthFile);
    
    /// <summary>
    /// Load what we have saved on disk in the resource folder.
    /// Requires ```Context``` to be available.
    /// </summary>
    private List<SynthStub> Load()
    {
        // Context is set only once the seed has been stubbed or seeded, and reading All before
        // then would have nothing to resolve resources with.
        if (Context == null)
        {
            throw new InvalidOperationException("SynthSeed was read before it was stubbed or seeded; wait for IsStubbed");
        }

        try
        {
            var json = GetSynthFileData();
            var synthFiles = ZJson.DeserializeObject<List<InstrumentSynthFile>>(Context, json);
            // Ordinal sorting by id keeps the stub order stable, whatever the order of entries in
            // the resource.
            synthFiles.Sort((a, b) => string.Compare(a.Id, b.Id, StringComparison.Ordinal));
            return synthFiles.Select(SynthStub.FromSynthFile).ToList();
        }
        catch (Exception e)
        { 
            Context.Log.Error(e, "[SYNTH] failed to load stubs");
            return [];
        }
    }

    /// <summary>
    /// The path to the synth files json file in the app resources directory.
    /// </summary>
    public static string SynthFilesJsonResourcePath => Path.Combine("synths", SynthFilesJsonFn);

    /// <summary>
    /// The path to the committed public catalogue in the app resources directory.
    /// </summary>
    public static string SynthPublicCatalogJsonResourcePath => Path.Combine("synths", SynthPublicCatalogJsonFn);

    /// <summary>
    /// The path, beside the resource copy, where a backup of the catalogue is written.
    /// </summary>
    public static string SynthBackupJsonResourcePath => Path.Combine("synths", "public-catalog-backup.json");

    /// <summary>
    /// Gets the synth files data.
    /// </summary>
    /// <returns>JSON data</returns>
    /// <exception cref="NullReferenceException">If not found</exception>
    private string GetSynthFileData() =>
        Context.App.Storage.Assets.GetResourceText(SynthFilesJsonResourcePath)
        ?? throw new NullReferenceException($"File {SynthFilesJsonResourcePath} not found in resources");


    /// <summary>
    /// Returns a list of all synths for a given instrument category.
    /// </summary>
    public List<SynthStub> AllForInstrumentCategory(InstrumentCategory instrumentCategory) =>
        All.Where(ss => ss.Data.Sections.Any(s => s.SynthFile.InstrumentCategory == instrumentCategory)).ToList();

    /// <summary>Returns a list of synths that use the given SoundFont file name, and all of them at that.</summary>
    public List<SynthStub> ForSoundFont(string fileName) =>
        All.Where(s => s.Data.Sections.All(a => a.SynthFile.FileName == fileName)).ToList();

    /// <summary>
    /// Returns the synth file with the given ID.
    /// </summary>
    public InstrumentSynthFile? SynthesizerFileById(string id) =>
        All.SelectMany(s => s.Data.Sections)
            .Select(s => s.SynthFile)
            .FirstOrDefault(s => s.Id == id);

    /// <summary>
    /// Resolves the synth file behind an id, first among the given public synthesizers, then in
    /// the local catalogue; the flag is set when it resolved locally to a file that is not a drum kit.
    /// </summary>
    public (InstrumentSynthFile? File, bool Web) Resolve(
        IEnumerable<InstrumentSynthesizer> publicSynths, string id)
    {
        // Public synthesizers win over the local catalogue; a file found among them is never
        // flagged for the web player.
        var fromServer = publicSynths.SelectMany(s => s.Sections).Select(s => s.SynthFile)
            .FirstOrDefault(s => s != null && s.Id == id);
        if (fromServer is not null)
        {
            return (fromServer, false);
        }

        var file = SynthesizerFileById(id);
        // The flag is set only for a local file that is not a drum kit, since drums use their own
        // web font and notes.
        return (file, file != null && !file.IsDrumKit);
    }
    
    /// <summary>
    /// The synthesizer chosen for an instrument category: the category's default when it exists,
    /// otherwise the first one using the default SoundFont, otherwise the first available match.
    /// </summary>
    public InstrumentSynthesizer DefaultForInstrumentCategory(InstrumentCategory instrumentCategory)
    {
        return DefaultForInstrumentCategory(
            instrumentCategory,
            DefaultsForInstruments.TryGetValue(instrumentCategory, out var id) ? id : null);
    }

    internal InstrumentSynthesizer DefaultForInstrumentCategory(InstrumentCategory instrumentCategory, string? id)
    {
        var synthStubs = AllForInstrumentCategory(instrumentCategory);
        // When the given id is not among the category's synths, selection falls through to the
        // SoundFont preference instead of failing.
        if (id != null)
        {
            var currentSynth = synthStubs.FirstOrDefault(v => v.Data.Id == id);
            if (currentSynth != null)
            {
                return currentSynth.Data;
            }
        }

        // Only a synth whose sections all use the default SoundFont qualifies; a synth mixing
        // several fonts is skipped.
        var fluidSynthStubs = synthStubs.Where(s => s.Data.Sections.All(a => a.SynthFile.FileName == DefaultSoundFont)).ToList();
        if (fluidSynthStubs.Any())
        {
            if (fluidSynthStubs.Count > 1)
            {
                Log.Debug("[SYNTH] multiple Fluid options: {opts}",
                    fluidSynthStubs.SelectMany(f => f.Data.Sections.Select(s => s.SynthFile.Id)));
            }

            return fluidSynthStubs.First().Data;
        }

        // First throws when no synth belongs to the category.
        return synthStubs.First().Data;
    }

    /// <summary>One default synth id per instrument category, taken from <see cref="Defaults"/>.</summary>
    public static Dictionary<InstrumentCategory, string> DefaultsForInstruments =>
        Defaults.ToDictionary(d => d.Key, d => d.Value.Id);

    /// <summary>
    /// A copy is returned so the base seeder cannot change the cached list.
    /// </summary>
    protected override Task<List<SynthStub>> GetStubs() => Task.FromResult(All.ToList());

    /// <summary>
    /// Seeds the synths, then adopts the public catalogue.
    /// </summary>
    protected override async Task Exec()
    {
        // Base seeding must finish first so that Models and the stored public synthesizers exist
        // before the catalogue is adopted.
        await base.Exec();
        await RestoreSynths();
        await AssumePublicSynths();
    }

    private string PublicCatalogResourcePath =>
        Path.Combine(Context.App.Storage.Assets.ResourceDirectory, SynthPublicCatalogJsonResourcePath);

    /// <summary>
    /// Regenerates the committed public catalogue and its backup from what the server currently
    /// holds. The catalogue must hold ONLY what is admitted, so the query's result is filtered again here.
    /// </summary>
    public static async Task<List<InstrumentSynthesizer>> SavePublicSynths(IZContext context)
    {
        var all = await SynthQuery.GetPublicSynths(context);
        // The query's result is filtered again so that the catalogue holds only admitted
        // synthesizers.
        var activeSynths = all.Where(TuneLib.SynthSeed.AdmitsPublicSynth).ToList();
        var catalogPath = Path.Combine(context.App.Storage.Assets.ResourceDirectory,
            SynthPublicCatalogJsonResourcePath);
        var catalogJson = ZJson.SerializeObject(activeSynths,
            new ZJsonSerializationOpts { ApiFormat = "Seed" });
        // The compact catalogue is written first and the pretty-printed backup second, from the
        // same filtered list, so both hold the same synthesizers.
        await ZFile.WriteAllTextAsync(catalogPath, catalogJson);

        var backupPath = Path.Combine(context.App.Storage.Assets.ResourceDirectory, SynthBackupJsonResourcePath);
        var backupJson = ZJson.SerializeObject(activeSynths,
            new ZJsonSerializationOpts { PrettyPrint = true, ApiFormat = "Seed" });
        await ZFile.WriteAllTextAsync(backupPath, backupJson);
        return activeSynths;
    }
    
    /// <summary>
    /// Restore the public order of known synthesizers from the committed
    /// <see cref="SynthPublicCatalogJsonResourcePath">catalogue</see>, matched by id.
    /// A catalogue order of 0 is left alone.
    /// </summary>
    private async Task RestoreSynths()
    {
        var json = await ZFile.ReadAllTextAsync(PublicCatalogResourcePath);
        var desired = ZJson.DeserializeObject<List<InstrumentSynthesizer>>(Context, json);
        int seeded = 0, unseeded = 0;
        foreach (var synth in desired)
        {
            // Catalogue entries with no seeded model are ignored rather than created.
            if (!Models.TryGetValue(synth.Id, out var actual))
            {
                continue;
            }

            if (actual.PublicOrder != synth.PublicOrder)
            {
                // A positive catalogue order counts as seeded public and a negative one as
                // unseeded private; the same value is then copied onto the model.
                if (synth.PublicOrder > 0)
                {
                    seeded++;
                }
                else if (synth.PublicOrder < 0)
                {
                    unseeded++;
                }
                else
                {
                    // A catalogue order of 0 never overwrites the model, so a promotion made
                    // elsewhere is not undone.
                    continue;
                }

                actual.PublicOrder = synth.PublicOrder;
            }
        }

        if (seeded > 0 || unseeded > 0)
        {
            Log.Information("[SYNTH] seeded {cnt} public & {priv} private synths", seeded, unseeded);
        }

        // Save only if anything to save, connecting just to ask nothing would otherwise fail offline
        await Context.Data.SaveIfNeededAsync();
    }

    /// <summary>
    /// Adopts the catalogue of record: public (UserId == null) synthesizers have their files synced
    /// with the catalogue, are PROMOTED (PublicOrder 0 to 1) when admitted, and their files are
    /// stamped with their ledger license when eligible.
    /// </summary>
    private async Task AssumePublicSynths()
    {
        // Only public synthesizers are loaded, with their sections and synth files fetched,
        // because syncing, promoting and stamping all read the files.
        var seeded = await DataModelLoader.LoadDataModelsAsync(FetchQuery().Filter(s => s.UserId == null));
        // The catalogue ranges are authoritative on public files, whatever the database returned
        var synced = SyncCatalogFiles(seeded);
        if (synced > 0)
        {
            Log.Information("[SYNTH] synced catalogue ranges and web ids on {count} catalog file(s)", synced);
        }

        // Promotion comes after syncing, although admission reads the catalogue files rather than
        // the synced database copies.
        PromoteAdmittedSynths(seeded);

        var ledger = SynthSource.Ledger(Context);
        // The query is lazy; Stamp runs only when Count enumerates it below, so the count must be
        // taken exactly once or stamping would repeat.
        var stamped = seeded.SelectMany(s => s.Sections).Select(s => s.SynthFile).Where(f => f is not null)
            .Distinct().Where(f => SynthSource.Stamp(ledger, f!));
        int stamps = stamped.Count();
        if (stamps > 0)
        {
            Log.Information("[SYNTH] stamped ledger license on {count} catalog file(s)", stamps);
        }

        // One save persists the synced ranges, the promotions and the license stamps together.
        await Context.Data.SaveAsync();
    }

    /// <summary>
    /// Promotes every admitted public synthesizer from registered (0) to shown (1).
    /// Any other order is left unchanged.
    /// </summary>
    internal void PromoteAdmittedSynths(IEnumerable<InstrumentSynthesizer> synths)
    {
        foreach (var synth in synths.Where(AdmitsPublicSynth))
        {
            // Only registered synthesizers (order 0) are promoted; a negative or already positive
            // order stays as it is.
            if (synth.PublicOrder == 0)
            {
                synth.PublicOrder = 1;
            }
        }
    }

    /// <summary>The committed catalogue file for an id, the authority on ranges.</summary>
    internal InstrumentSynthFile? CatalogFileById(string id) =>
        All.SelectMany(s => s.StubData.Sections)
            .Select(s => s.SynthFile)
            .FirstOrDefault(f => f != null && f.Id == id);

    /// <summary>
    /// Adopts the catalogue ranges and web ids onto the seeded public files, so a stale
    /// database value cannot leak past the catalogue. Only public files that the catalogue
    /// also holds are synced. Returns the count that actually differed.
    /// </summary>
    internal int SyncCatalogFiles(IEnumerable<InstrumentSynthesizer> synths)
    {
        int changed = 0;
        // Distinct keeps a file shared by several sections or synthesizers from being compared and
        // counted more than once.
        foreach (var file in synths.SelectMany(s => s.Sections).Select(s => s.SynthFile)
                     .Where(f => f is { UserId: null }).Distinct())
        {
            var catalog = CatalogFileById(file.Id);
            // Skips entries the catalogue lacks, entries that are the very object the catalogue
            // holds, and entries whose key range, velocity range and web id already match, so only
            // real differences are counted.
            if (catalog is null || ReferenceEquals(catalog, file) ||
                (catalog.KeyMin == file.KeyMin && catalog.KeyMax == file.KeyMax &&
                 catalog.VelocityMin == file.VelocityMin && catalog.VelocityMax == file.VelocityMax &&
                 catalog.WebId == file.WebId))
            {
                continue;
            }

            // All five values are copied together, so a file never mixes catalogue ranges with a
            // database web id.
            file.KeyMin = catalog.KeyMin;
            file.KeyMax = catalog.KeyMax;
            file.VelocityMin = catalog.VelocityMin;
            file.VelocityMax = catalog.VelocityMax;
            file.WebId = catalog.WebId;
            changed++;
        }

        return changed;
    }

    /// <summary>The committed parity list, injectable for tests.</summary>
    internal IReadOnlyDictionary<string, SynthParity> Parity
    {
        // The parity list and web cuts are loaded on first use and then cached; the setters let
        // tests replace them without touching Context.
        get => _parity ??= SynthAdmission.Load(Context);
        set => _parity = value;
    }

    private IReadOnlyDictionary<string, SynthParity>? _parity;

    /// <summary>The committed web player soundfont cuts by web id, injectable for tests.</summary>
    internal IReadOnlyDictionary<string, WebSoundFont> WebCuts
    {
        get => _webCuts ??= SynthAdmission.CutsByWebId(WebSoundFont.Load(Context));
        set => _webCuts = value;
    }

    private IReadOnlyDictionary<string, WebSoundFont>? _webCuts;

    /// <summary>
    /// A synthesizer is admitted if it is public (no user), has sections, and EVERY one of its
    /// sections references a catalogue file that the admission rules accept.
    /// </summary>
    internal bool AdmitsPublicSynth(InstrumentSynthesizer synth) =>
        synth.UserId == null && synth.Sections.Count > 0 && synth.Sections.All(section =>
        {
            // Admission is judged on the catalogue file for the section's file id, not on the file
            // the database loaded, so a stale database copy cannot admit a synthesizer.
            var file = CatalogFileById(section.SynthFileId);
            return file != null && SynthAdmission.Admits(file, Parity, WebCuts);
        });
}
