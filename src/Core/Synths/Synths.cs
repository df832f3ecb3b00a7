/*
 * Stores the synth catalogue as database models. An InstrumentSynthFile row stands for one
 * bank/preset of a .sf2 file. An InstrumentSynthSection maps a key and velocity range of an
 * InstrumentSynthesizer to one such file, with transpose and gain. FromDirectory rebuilds the file
 * rows by scanning and parsing the .sf2 files on disk, then merging them with the previously
 * cataloged rows so that ids, names and web ids carry over. It throws when a cataloged file or
 * preset has vanished or a preset repeats. Several async getters both return their result and
 * cache it in an unmapped property.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Core.Synths
{
    /// <summary>An instrument this server knows (SoundBlaster, Fluid, ...).</summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("InstrumentSynthFiles")]
    [ApiIndex(nameof(UserId), nameof(DeletedAt), nameof(UpdatedAt))]
    [ApiIndex(nameof(SoundFontId))]
    [ApiIndex(nameof(CanonicalAssetId), nameof(Bank), nameof(Preset), IsUnique = true)]
    public class InstrumentSynthFile : ModelId, IAmLicensed, IOwned
    {
        /// <summary>
        /// A non-null owner makes PackageName report "Custom" before the asset or file-name rules
        /// are tried; the value is left out of API output.
        /// </summary>
        [MaxLength(255)]
        [ForeignKey(nameof(User))]
        [IZ.Core.Data.Attributes.OutputIgnore]
        public string? UserId
        {
            get; set;
        }

        public TuneUser? User
        {
            get; set;
        }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "varchar(16)")]
        public SynthVisibility Visibility
        {
            get; set;
        }

        public DateTime CreatedAt
        {
            get; set;
        }

        public DateTime? UpdatedAt
        {
            get; set;
        }

        public DateTime? DeletedAt
        {
            get; set;
        }

        /// <summary>
        /// Sized for a SHA-256 digest written as 64 hex characters.
        /// </summary>
        [MaxLength(64)]
        [IZ.Core.Data.Attributes.OutputIgnore]
        public string? Sha256
        {
            get; set;
        }

        public long? ByteLength
        {
            get; set;
        }

        [IZ.Core.Data.Attributes.OutputIgnore]
        public long? ReferencedSampleBytes
        {
            get; set;
        }

        public int? WebByteLength
        {
            get; set;
        }

        [MaxLength(128)]
        public string? SoundFontId
        {
            get; set;
        }

        /// <summary>
        /// Part of a unique index with Bank and Preset, so an uploaded asset holds at most one row
        /// per preset; without a UserId it makes PackageName "Uploaded".
        /// </summary>
        [MaxLength(128)]
        [ForeignKey(nameof(CanonicalAsset))]
        public string? CanonicalAssetId
        {
            get; set;
        }

        [IZ.Core.Data.Attributes.OutputIgnore]
        public SynthAsset? CanonicalAsset
        {
            get; set;
        }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "varchar(16)")]
        public SynthEngineKind? EngineKind
        {
            get; set;
        }

        public int? FormatVersion
        {
            get; set;
        }

        [MaxLength(128)]
        [ForeignKey(nameof(Patch))]
        public string? PatchId
        {
            get; set;
        }

        [IZ.Core.Data.Attributes.OutputIgnore]
        public SynthPatch? Patch
        {
            get; set;
        }

        /// <summary>
        /// A null PatchId clears the cached PatchValues and returns null. Otherwise the patch is
        /// resolved optionally, and its Payload is deserialized into PatchValues, which is both
        /// cached and returned; a missing patch also yields null.
        /// </summary>
        [IZ.Core.Data.Attributes.ApiFormat("Me")]
        public async Task<SynthPatchValues?> GetPatchValues()
        {
            if (this.PatchId is null)
            {
                return this.PatchValues = null;
            }
            var patch = await this.ResolveLocalId<SynthPatch>(nameof(Patch)).Optional();
            return this.PatchValues = patch is null ? null : IZ.Core.Json.ZJson.DeserializeObject<SynthPatchValues>(this.Context, patch.Payload);
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [IZ.Core.Data.Attributes.InputIgnore]
        public SynthPatchValues? PatchValues
        {
            get; set;
        }

        public License? License
        {
            get; set;
        }

        /// <summary>
        /// Callers going through IAmLicensed never see null; an unset License reads as
        /// License.Unknown.
        /// </summary>
        License IAmLicensed.License => License ?? Songs.License.Unknown;

        [MaxLength(1024)]
        public string? AttributionLine
        {
            get; set;
        }

        /// <summary>
        /// Precedence is owner first, then uploaded asset, then file name, so a user-owned row with
        /// an asset still reports "Custom".
        /// </summary>
        public string PackageName
        {
            get
            {
                if (this.UserId is not null)
                {
                    return "Custom";
                }
                if (this.CanonicalAssetId is not null)
                {
                    return "Uploaded";
                }
                // Three known file names map to shorter package labels; any other file name is
                // used as the label unchanged.
                return this.FileName switch
                {
                    "FluidR3-GM" => "Fluid",
                    "SoundBlasterOld" => "SoundBlaster",
                    "GeneralUserGS" => "GeneralUser",
                    _ => this.FileName,
                };
            }
        }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "varchar(32)")]
        public InstrumentCategory InstrumentCategory
        {
            get; set;
        }

        [MaxLength(128)]
        public string? Name
        {
            get; set;
        }

        /// <summary>The .sf2's file name without its extension; together with Bank and Preset this identifies a preset.</summary>
        [MaxLength(128)]
        public string FileName
        {
            get; set;
        }

        [MaxLength(32)]
        public string Extension
        {
            get; set;
        }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "varchar(32)")]
        public GeneralMidiPreset MidiPreset
        {
            get; set;
        }

        public ushort Bank
        {
            get; set;
        }

        /// <summary>
        /// Bank 128 is the percussion bank, the same test FromSoundFontFile uses to set the
        /// Percussion category.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [IZ.Core.Data.Attributes.OutputIgnore]
        public bool IsDrumKit => this.Bank == 128;

        public ushort Preset
        {
            get; set;
        }

        public ushort? KeyMin
        {
            get; set;
        }

        public ushort? KeyMax
        {
            get; set;
        }

        public ushort? VelocityMin
        {
            get; set;
        }

        public ushort? VelocityMax
        {
            get; set;
        }

        [MaxLength(64)]
        public string? WebId
        {
            get; set;
        }

        /// <summary>
        /// FileName "Piano" with Extension "sf2" gives "synths/Piano.sf2", joined with the
        /// platform's path separator.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string RelativePath => Path.Combine("synths", $"{this.FileName}.{this.Extension}");

        /// <summary>
        /// Builds one row from fn, shaped "BBB-PPP Name". For synthFile "Keys-Set" and fn "000-004
        /// Electric Piano 1": the bank is 0 and the preset is 4, the name is "Electric Piano 1",
        /// and the Id is "Keys-Set-000-004-Electric_Piano_1". seenInstruments is shared by the
        /// caller across all files, so a web id already in it yields a null WebId.
        /// </summary>
        private static InstrumentSynthFile FromSoundFontFile(IZContext context, string dir, string synthFile, string fn, HashSet<string> seenInstruments)
        {
            var synthIds = fn.Split(" ").ToList();
            var dbId = synthIds[0];
            var names = dbId.Split("-");
            synthIds.RemoveAt(0);
            // Drops a dash that follows a space, so "Piano -Soft" becomes "Piano Soft"; the
            // splitting above has already removed the bank/preset part.
            var instrumentName = string.Join(" ", synthIds).Replace(" -", " ");
            var soundDesc = instrumentName.Replace("[", "").Replace("]", "").Replace(" ", "_");
            var ext = "sf2";
            // ushort.Parse throws on non-numeric text; FromDirectory always passes zero-padded
            // numbers.
            var bank = ushort.Parse(names[0]);
            var preset = ushort.Parse(names[1]);
            // The enum cast does not validate, so preset numbers outside GeneralMidiPreset stay as
            // bare numeric values.
            var midiPreset = (GeneralMidiPreset)preset;
            var id = synthFile + "-" + dbId + "-" + soundDesc;
            // Uses the padded preset text, so preset "004" gives "0040_Keys_Set_sf2"; dashes and
            // spaces in the file name both become underscores.
            var webId = names[1] + "0_" + synthFile.Replace("-", "_").Replace(" ", "_") + "_" + ext;
            // The "_file" suffix is appended whenever the plain script is absent; whether the
            // suffixed script exists is not checked.
            if (!File.Exists(Path.Combine(dir, webId + ".js")))
            {
                webId += "_file";
            }
            // Only bank-0 presets can get a WebId, and only the first claim of a given web id
            // wins, because HashSet.Add returns false for a duplicate.
            return new InstrumentSynthFile
            {
                Id = id,
                InstrumentCategory = bank == 128 ? InstrumentCategory.Percussion : GeneralMidiPresets.ToInstrumentCategory(midiPreset),
                MidiPreset = midiPreset,
                Bank = bank,
                Preset = preset,
                FileName = synthFile,
                Name = instrumentName,
                Extension = ext,
                WebId = bank == 0 && seenInstruments.Add(webId) ? webId : null,
                Context = context,
            };
        }

        /// <summary>
        /// previous is the existing catalogue, and catalogedFiles narrows which file names are
        /// processed; it defaults to previous's file names. The returned list holds one row per
        /// preset of each offered file, sorted by path, then bank, then preset.
        /// </summary>
        public static List<InstrumentSynthFile> FromDirectory(IZContext context, string dir, IReadOnlyList<InstrumentSynthFile> previous, IEnumerable<string>? catalogedFiles = null)
        {
            var files = Directory.EnumerateFiles(dir, "*.sf2", SearchOption.AllDirectories).ToList();
            // Ordinal sorting makes the output order, and therefore which preset claims a shared
            // web id first, the same on every platform.
            files.Sort(StringComparer.Ordinal);
            // ToDictionary throws if previous repeats a (FileName, Bank, Preset) key.
            var knownById = previous.ToDictionary(i => (i.FileName, i.Bank, i.Preset));
            var offered = new HashSet<string>(catalogedFiles ?? previous.Select(f => f.FileName), StringComparer.Ordinal);
            // Names are taken without their directories, so .sf2 files with the same name in
            // different subfolders collapse to one entry here, yet each is still parsed below.
            var onDisk = new HashSet<string>(files.Select(Path.GetFileNameWithoutExtension), StringComparer.Ordinal);
            // Checked before any parsing: every offered file that the catalogue already lists must
            // exist on disk, or nothing is returned.
            foreach (var synthFile in previous.Select(f => f.FileName).Distinct(StringComparer.Ordinal))
            {
                if (offered.Contains(synthFile) && !onDisk.Contains(synthFile))
                {
                    throw new Veldetro.Core.Synths.Sf2.Sf2FormatException(synthFile, "cataloged .sf2 is missing; download it from https://assets.example/synths/");
                }
            }
            var synths = new List<InstrumentSynthFile>();
            // Maps top-level script names case-insensitively to their exact spelling; names that
            // differ only in case are dropped, so they get no case correction.
            var scripts = Directory.EnumerateFiles(dir, "*.js", SearchOption.TopDirectoryOnly)
                .Select(path => Path.GetFileNameWithoutExtension(path))
                .GroupBy(name => name, StringComparer.OrdinalIgnoreCase)
                .Where(group => group.Count() == 1)
                .ToDictionary(group => group.Key, group => group.Single(), StringComparer.OrdinalIgnoreCase);
            // Returns the on-disk spelling when a unique case-insensitive match exists, and
            // otherwise the web id unchanged, null included.
            string? ExactCase(string? webId) => webId is not null && scripts.TryGetValue(webId, out var exact) ? exact : webId;
            // Seeded with already-published web ids, so a new preset cannot take one that an
            // existing row owns. The set keeps growing across all files in this call.
            var publishedWebIds = new HashSet<string>(previous.Where(f => f.WebId is not null).Select(f => f.WebId!), StringComparer.Ordinal);
            foreach (var file in files)
            {
                var synthFile = Path.GetFileNameWithoutExtension(file);
                if (!offered.Contains(synthFile))
                {
                    continue;
                }
                // The stream is disposed at the end of each file's iteration.
                using var stream = File.OpenRead(file);
                Veldetro.Core.Synths.Sf2.Sf2File parsed;
                try
                {
                    parsed = Veldetro.Core.Synths.Sf2.Sf2File.Read(stream);
                }
                catch (Veldetro.Core.Synths.Sf2.Sf2FormatException thrown)
                {
                    // Rethrows with the file name added to the detail, keeping the original chunk.
                    throw new Veldetro.Core.Synths.Sf2.Sf2FormatException(thrown.Chunk, $"{synthFile}.sf2: {thrown.Detail}");
                }
                // Reset for each file, so duplicates are detected only within one .sf2.
                var seen = new HashSet<(string FileName, ushort Bank, ushort Preset)>();
                foreach (var preset in parsed.Presets.OrderBy(p => p.Bank).ThenBy(p => p.Preset))
                {
                    var key = (synthFile, preset.Bank, preset.Preset);
                    if (!seen.Add(key))
                    {
                        throw new Veldetro.Core.Synths.Sf2.Sf2FormatException("phdr", $"duplicate bank/preset in {synthFile}");
                    }
                    // Bank 0, preset 4, name "Strings" is formatted as "000-004 Strings", the
                    // shape FromSoundFontFile splits apart.
                    var synthFileItem = FromSoundFontFile(context, dir, synthFile, $"{preset.Bank:000}-{preset.Preset:000} {preset.Name}", publishedWebIds);
                    // An existing row keeps its Id and Name. Its own WebId is already in
                    // publishedWebIds, so FromSoundFontFile returned null for it, and the fallback
                    // here restores the published value.
                    if (knownById.TryGetValue(key, out var existing))
                    {
                        synthFileItem.Id = existing.Id;
                        synthFileItem.Name = existing.Name;
                        synthFileItem.WebId = existing.WebId ?? synthFileItem.WebId;
                    }
                    else if (preset.Bank != 0)
                    {
                        synthFileItem.WebId = null;
                    }
                    synthFileItem.WebId = ExactCase(synthFileItem.WebId);
                    // When range does not match the two-element pattern, both key bounds stay
                    // null.
                    var range = preset.ContiguousRange();
                    synthFileItem.KeyMin = range is (var low, _) ? (ushort)low : null;
                    synthFileItem.KeyMax = range is (_, var high) ? (ushort)high : null;
                    // Spans the lowest VelocityLow to the highest VelocityHigh across all zones; a
                    // preset without zones leaves both bounds null.
                    synthFileItem.VelocityMin = preset.Zones.Count == 0 ? null : (ushort)preset.Zones.Min(z => z.VelocityLow);
                    synthFileItem.VelocityMax = preset.Zones.Count == 0 ? null : (ushort)preset.Zones.Max(z => z.VelocityHigh);
                    synths.Add(synthFileItem);
                }
                // Any preset cataloged for this file that the parse no longer contains aborts the
                // whole scan.
                foreach (var cataloged in previous.Where(f => f.FileName == synthFile))
                {
                    if (!seen.Contains((synthFile, cataloged.Bank, cataloged.Preset)))
                    {
                        throw new Veldetro.Core.Synths.Sf2.Sf2FormatException("phdr", $"cataloged preset {cataloged.Id} is absent from {synthFile}.sf2");
                    }
                }
            }
            // Files that were not offered contribute no rows, even when they are on disk.
            return synths;
        }

        public override string ToString() => $"<Synth {this.Id} {this.MidiPreset} ({this.InstrumentCategory}) />";
    }

    /// <summary>
    /// The unique index keeps Order distinct within one synthesizer.
    /// </summary>
    [ApiIndex(nameof(SynthId), nameof(Order), IsUnique = true)]
    [ApiIndex(nameof(SynthId))]
    public class InstrumentSynthSection : ModelId
    {
        /// <summary>
        /// The bounds are nullable; KeyLow and KeyHigh below supply the defaults that cover the
        /// full range.
        /// </summary>
        public ushort? MinSemitone
        {
            get; set;
        }

        public ushort? MaxSemitone
        {
            get; set;
        }

        public ushort Order
        {
            get; set;
        }

        public byte? VelocityLow
        {
            get; set;
        }

        public byte? VelocityHigh
        {
            get; set;
        }

        public short Transpose
        {
            get; set;
        }

        public float? Gain
        {
            get; set;
        }

        public InstrumentSynthesizer Synth
        {
            get; set;
        }

        [MaxLength(128)]
        public string SynthId
        {
            get; set;
        }

        public InstrumentSynthFile? SynthFile
        {
            get; set;
        }

        /// <summary>InstrumentSynthFile.Id: this server's file name plus the preset's Bank-Preset and Name fields, which may themselves contain dashes.</summary>
        [MaxLength(128)]
        public string? SynthFileId
        {
            get; set;
        }

        /// <summary>
        /// Tries the loaded navigation first, then the IDefineSynths lookup by SynthFileId, and
        /// throws NotFoundZException if both yield nothing.
        /// </summary>
        public InstrumentSynthFile FindSynthFile()
        {
            return this.SynthFile ?? this.Context.GetRequiredService<IDefineSynths>().SynthesizerFileById(this.SynthFileId) ??
                throw new IZ.Core.Exceptions.NotFoundZException(this.Context, "SynthFile " + this.SynthFileId);
        }

        /// <summary>
        /// Resolves through the SynthFile navigation and SynthFileId, unlike FindSynthFile, which
        /// also consults the service.
        /// </summary>
        [ApiFormat(null, "Seed", "Me")]
        public Task<InstrumentSynthFile> GetSynthFile()
        {
            return this.ResolveLocalId<InstrumentSynthFile>(nameof(SynthFile)).Required();
        }

        /// <summary>
        /// A null MinSemitone reads as 0 and a null MaxSemitone as 127, so an unbounded section
        /// spans all MIDI keys 0 to 127.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [IZ.Core.Data.Attributes.InputIgnore]
        [IZ.Core.Data.Attributes.OutputIgnore]
        public int KeyLow => this.MinSemitone ?? default;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [IZ.Core.Data.Attributes.InputIgnore]
        [IZ.Core.Data.Attributes.OutputIgnore]
        public int KeyHigh => this.MaxSemitone ?? 127;

        /// <summary>
        /// Null velocity bounds likewise open to 0 to 127.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [IZ.Core.Data.Attributes.InputIgnore]
        [IZ.Core.Data.Attributes.OutputIgnore]
        public int VelocityMin => this.VelocityLow ?? default;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [IZ.Core.Data.Attributes.InputIgnore]
        [IZ.Core.Data.Attributes.OutputIgnore]
        public int VelocityMax => this.VelocityHigh ?? 127;

        /// <summary>
        /// A null Gain means unity gain of 1.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [IZ.Core.Data.Attributes.InputIgnore]
        [IZ.Core.Data.Attributes.OutputIgnore]
        public float LinearGain => this.Gain ?? 1f;
    }

    /// <summary>
    /// The unique (UserId, OperationId) index lets a given operation id appear at most once per
    /// user.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("InstrumentSynthesizers")]
    [ApiIndex(nameof(PublicOrder), nameof(UserId))]
    [ApiIndex(nameof(Visibility), nameof(DeletedAt), nameof(CreatedAt))]
    [ApiIndex(nameof(UserId), nameof(DeletedAt), nameof(UpdatedAt))]
    [ApiIndex(nameof(UserId))]
    [ApiIndex(nameof(UserId), nameof(OperationId), IsUnique = true)]
    public class InstrumentSynthesizer : ModelId, IOwned, IItemizable<string>
    {
        [MaxLength(255)]
        [ForeignKey(nameof(User))]
        public string? UserId
        {
            get; set;
        }

        public TuneUser? User
        {
            get; set;
        }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "varchar(16)")]
        public SynthVisibility Visibility
        {
            get; set;
        }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "varchar(16)")]
        public SynthOrigin Origin
        {
            get; set;
        }

        [MaxLength(128)]
        public string? SourceSynthId
        {
            get; set;
        }

        public int? SourceRevision
        {
            get; set;
        }

        [MaxLength(64)]
        [IZ.Core.Data.Attributes.OutputIgnore]
        public string? OperationId
        {
            get; set;
        }

        public int Revision
        {
            get; set;
        }

        /// <summary>
        /// InputIgnore keeps the key from being set through API input.
        /// </summary>
        [MaxLength(32)]
        [IZ.Core.Data.Attributes.InputIgnore]
        public string? ShareKey
        {
            get; set;
        }

        [MaxLength(512)]
        public string? Description
        {
            get; set;
        }

        public DateTime CreatedAt
        {
            get; set;
        }

        public DateTime? UpdatedAt
        {
            get; set;
        }

        public DateTime? DeletedAt
        {
            get; set;
        }

        /// <summary>
        /// The key is returned only when the synthesizer has an owner and that owner is the current
        /// user; everyone else, and every ownerless synthesizer, gets null.
        /// </summary>
        [ApiFormat("Me")]
        public string? GetShareKey()
        {
            return this.UserId != null && this.UserId == this.Context.CurrentUserId() ? this.ShareKey : null;
        }

        /// <summary>
        /// Resolves the owner optionally; an ownerless synthesizer yields null. The result is
        /// cached in OwnerName.
        /// </summary>
        [ApiFormat]
        public async Task<string?> GetOwnerName()
        {
            var user = await this.ResolveLocalId<TuneUser>(nameof(User)).Optional();
            return this.OwnerName = user?.GetUsername();
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [IZ.Core.Data.Attributes.InputIgnore]
        public string? OwnerName
        {
            get; set;
        }

        [MaxLength(32)]
        public string? Package
        {
            get; set;
        }

        [MaxLength(128)]
        public string? Name
        {
            get; set;
        }

        /// <summary>
        /// Package "Fluid" with Name "Piano" gives "[Fluid] Piano"; null parts become empty text,
        /// giving "[] ".
        /// </summary>
        public override string? ItemId => "[" + this.Package + "] " + this.Name;

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "varchar(32)")]
        public InstrumentCategory InstrumentCategory
        {
            get; set;
        }

        /// <summary>
        /// Sections are found by their SynthId foreign key matching this Id.
        /// </summary>
        [ApiFormat(null, "Seed", "Me")]
        public Task<InstrumentSynthSection[]> GetSections()
        {
            return this.ResolveArray<InstrumentSynthSection>(this.Id, nameof(Sections), nameof(InstrumentSynthSection.SynthId));
        }

        public short PublicOrder
        {
            get; set;
        }

        public List<InstrumentSynthSection> Sections
        {
            get; set;
        } = new List<InstrumentSynthSection>();

        /// <summary>
        /// Sections and their files read from JSON (the public catalogue) take this synthesizer's
        /// context, since their files are cached and played through it.
        /// </summary>
        public override void OnDeserialized(IZContext context)
        {
            // The base call comes first; the sections and their files are then given this.Context
            // rather than the argument, and sections without a loaded file skip that file step.
            base.OnDeserialized(context);
            foreach (var section in this.Sections)
            {
                section.OnDeserialized(this.Context);
                section.SynthFile?.OnDeserialized(this.Context);
            }
        }
    }
}
