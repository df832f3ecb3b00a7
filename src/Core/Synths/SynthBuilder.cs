using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using IZ.Core.Data;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths
{
  /// <summary>One part of a synthesizer being edited: a sound, the keys it plays and its settings.</summary>
  public sealed class SynthBuilderPart
  {
    public string WebId { get; set; }
    public bool CatalogFile { get; set; }
    public byte KeyLow { get; set; }
    /// <summary>
    /// A new part covers the whole keyboard, 0 to 127, until AddPart splits it.
    /// </summary>
    public byte KeyHigh { get; set; } = 127;
    public short Transpose { get; set; }
    public byte? VelocityLow { get; set; }
    public byte? VelocityHigh { get; set; }
    public float? Gain { get; set; }

    /// <summary>
    /// A part that synthesizes has an engine and its own patch; the
    /// others play a catalog file and carry neither.
    /// </summary>
    public SynthEngineKind? Engine { get; set; }
    public SynthPatchValues Patch { get; set; }

    /// <summary>Set by every action that changes the sound.</summary>
    public bool PatchDirty { get; set; }

    /// <summary>The patch this part was loaded with, the baseline Reset returns to.</summary>
    public SynthPatchValues Baseline { get; set; }
    public string SourceFileId { get; set; } = "";
    public string SourceName { get; set; } = "";

    /// <summary>
    /// Returns the part to the patch it was loaded with. Returns whether
    /// the sound changed.
    /// </summary>
    public bool ResetPatch()
    {
      // A part without a baseline or patch plays a file, so there is nothing to reset.
      if (Baseline == null || Patch == null) return false;
      var changed = Patch.Name != Baseline.Name || !Patch.Values.SequenceEqual(Baseline.Values);
      Patch = Baseline.Copy();
      SourceName = Patch.Name;

      // A patch with no source file still has nothing saved, so it stays dirty even after a reset.
      PatchDirty = string.IsNullOrEmpty(SourceFileId);
      return changed;
    }

    public SoundFontZoneInput ToZone()
    {
      return new SoundFontZoneInput
      {
        SourceFileId = SourceFileId,
        KeyLow = KeyLow,
        KeyHigh = KeyHigh,
        Transpose = Transpose,
        VelocityLow = VelocityLow ?? 0,
        VelocityHigh = VelocityHigh ?? 127,
      };
    }

    /// <summary>One section of a synthesizer, nothing of any document.</summary>
    public SynthSectionInput ToSection()
    {
      return new SynthSectionInput
      {
        FileId = SourceFileId,
        KeyLow = KeyLow,
        KeyHigh = KeyHigh,
        Transpose = Transpose,
        VelocityLow = VelocityLow,
        VelocityHigh = VelocityHigh,
        Gain = Gain,
      };
    }

    /// <summary>
    /// Sets one control of this part's engine and marks the patch changed.
    /// </summary>
    /// <param name="id">The descriptor id, the part's vocabulary.</param>
    /// <param name="value">The slider position or enum value from the client.</param>
    public void SetParam(string id, int value)
    {
      var engine = SynthEngineDescriptor.For(Engine);
      // Parts with no known engine or no patch ignore the call and stay clean.
      if (engine == null || Patch == null) return;
      Patch.Set(engine, id, value);
      PatchDirty = true;
    }
  }

  /// <summary>
  /// The state of the synthesizer editor: a name, a category, and one
  /// part per sound with the key range it plays and its settings.
  /// </summary>
  public sealed class SynthBuilderState
  {
    /// <summary>The most a part may be transposed either way, in semitones.</summary>
    public const short MaxTransposeUi = 24;

    /// <summary>The range the keyboard shows, octaves named by midi's convention.</summary>
    public const int FirstPreviewOctave = 1, LastPreviewOctave = 7;

    public const string SignInToSave = "Sign in to save";

    public string SynthId { get; set; }
    public string SoundFontId { get; set; }
    public string Name { get; set; } = "";
    public string Description { get; set; }
    public InstrumentCategory Category { get; set; }
    public License License { get; set; } = License.Reserved;
    public SynthVisibility Visibility { get; set; }
    public List<SynthBuilderPart> Parts { get; } = new List<SynthBuilderPart>();

    /// <summary>The byte length of the synthesizer's saved sound file, when it has one.</summary>
    public long? PublishedBytes { get; set; }

    /// <summary>One key per save attempt.</summary>
    public string OperationId { get; } = ModelId.GenerateId(16);

    /// <summary>At most four sounds to a synthesizer.</summary>
    public bool CanAddPart => Parts.Count < 4;

    public SynthBuilderPart AddPart(string sourceFileId, string sourceName, string webId, bool catalogFile)
    {
      // The limit of four matches CanAddPart.
      if (!CanAddPart) throw new InvalidOperationException($"A synthesizer has at most {4} parts.");

      var part = new SynthBuilderPart { SourceFileId = sourceFileId, SourceName = sourceName, WebId = webId, CatalogFile = catalogFile };
      if (Parts.Count > 0)
      {
        // The new part takes the upper half of the highest part. Example: highest part 60..127
        // gives split 60 + 68/2 = 94, so the new part plays 94..127 and the old one 60..93.
        var upper = Parts.OrderBy(p => p.KeyHigh).Last();
        // At least one key is handed over, and the split never passes 127.
        var split = Math.Min(127, upper.KeyLow + Math.Max(1, (upper.KeyHigh - upper.KeyLow + 1) / 2));
        part.KeyLow = (byte)split;
        part.KeyHigh = upper.KeyHigh;
        // A one-key part keeps its key, so both parts can then share it; the validation in Problem
        // has to settle that.
        upper.KeyHigh = (byte)Math.Max(upper.KeyLow, split - 1);
      }
      Parts.Add(part);
      return part;
    }

    /// <summary>
    /// Adds a part that synthesizes, with its own copy of the given patch
    /// or of the engine's initial one.
    /// </summary>
    /// <param name="patch">A selected file's patch, or null for the engine's own.</param>
    /// <param name="fileId">Set when the patch came from an existing file.</param>
    public SynthBuilderPart AddEnginePart(SynthEngineDescriptor engine, SynthPatchValues patch = null, string fileId = null)
    {
      // The patch is copied so edits never reach the caller's object.
      var values = patch?.Copy() ?? engine.Init();
      var part = AddPart(fileId ?? "", values.Name, null, false);
      part.Engine = engine.Kind;
      part.Patch = values;
      part.Baseline = values.Copy();

      // A patch taken from an existing file starts unchanged.
      part.PatchDirty = fileId == null;
      return part;
    }

    private bool _openedSections;
    /// <summary>
    /// Once a synthesizer has loaded as sections it stays in sections, even if every engine part is
    /// removed.
    /// </summary>
    public bool UsesSections => _openedSections || Parts.Any(p => p.Engine != null);

    /// <summary>
    /// Sets one end of the part, clamped to the keyboard; the other end
    /// follows when the two would cross.
    /// </summary>
    public void SetEnd(SynthBuilderPart part, bool low, int key)
    {
      // Clamped before the cast, so values outside 0..127 never wrap around in the byte.
      var value = (byte)Math.Max(0, Math.Min(127, key));
      if (low)
      {
        part.KeyLow = value;
        if (part.KeyHigh < value) part.KeyHigh = value;
      }
      else
      {
        part.KeyHigh = value;
        if (part.KeyLow > value) part.KeyLow = value;
      }
    }

    /// <summary>
    /// The part's transposition both ways, bounded by <see cref="MaxTransposeUi"/>.
    /// </summary>
    public void SetTranspose(SynthBuilderPart part, int semitones)
    {
      // Example: 30 becomes 24 and -40 becomes -24.
      part.Transpose = (short)Math.Max(-MaxTransposeUi, Math.Min(MaxTransposeUi, semitones));
    }

    public List<SoundFontZoneInput> Zones => Parts.Select(p => p.ToZone()).ToList();

    /// <summary>The coverage summary shown while editing.</summary>
    public string Summary => SynthRules.Summary(Zones, id => Parts.FirstOrDefault(p => p.SourceFileId == id)?.SourceName ?? id);

    /// <summary>The line describing the sound file's size, once a synthesizer has its own file.</summary>
    public string FileSize => FileSizeText(WrapsCatalogFile ? null : PublishedBytes);

    public static string FileSizeText(long? measured)
    {
      if (measured != null) return "Sound file: " + Megabytes(measured.Value) + ", played whole on the site and in the app.";
      return "Saving builds one SoundFont file, which the site and the app both play whole.";
    }

    private static string Megabytes(long bytes)
    {
      // Binary megabytes with a fixed decimal point whatever the locale: 3,145,728 bytes shows as
      // "3.0 MB".
      return (bytes / 1048576.0).ToString("0.0", CultureInfo.InvariantCulture) + " MB";
    }

    /// <summary>Every category but Unknown.</summary>
    public static readonly IReadOnlyList<InstrumentCategory> Categories = Enum.GetValues(typeof(InstrumentCategory)).Cast<InstrumentCategory>().Where(c => c != InstrumentCategory.Unknown).ToList();

    /// <summary>
    /// Why this synthesizer may not be published yet, or null when it
    /// may.
    /// </summary>
    public string Problem()
    {
      if (string.IsNullOrWhiteSpace(Name)) return "Give it a name.";
      if (Parts.Count == 0) return "Add at least one sound.";
      try
      {
        if (UsesSections)
        {
          // Every engine part is sent under the same placeholder id "patch", so validation treats
          // them as one source.
          SynthRules.ValidateSections(Parts.Select(p => new SynthSectionInput { FileId = p.Engine != null ? "patch" : p.SourceFileId, KeyLow = p.KeyLow, KeyHigh = p.KeyHigh, Transpose = p.Transpose, VelocityLow = p.VelocityLow, VelocityHigh = p.VelocityHigh, Gain = p.Gain }).ToList());
          foreach (var part in Parts.Where(p => p.Engine != null))
            SynthPatchValues.Normalize(SynthEngineDescriptor.For(part.Engine) ?? throw new ArgumentException("This sound needs the latest Chordzy app: update to use it."), part.Patch);
          // The excitation check sees parts from the lowest key upward, not in the order they were
          // added.
          var ordered = Parts.OrderBy(p => p.KeyLow).ToList();
          var signal = SynthExcitation.Problem(ordered.Select(p => (p.Engine ?? SynthEngineKind.SoundFont, (IReadOnlyList<int>)p.Patch?.Values)).ToList());
          if (signal != null) return signal;
        }
        else
        {
          SynthRules.ValidateParts(Zones);
        }
      }
      catch (ArgumentException exception) { return exception.Message; }

      // Coverage is checked only after the sections or zones are valid.
      var missing = SoundFontRules.FirstMissingKey(Category, Parts.Select(p => ((int)p.KeyLow, (int)p.KeyHigh)));
      if (missing != null) return $"No part plays key {missing}; a {Category} sound must cover it.";
      return null;
    }

    public SoundFontInput ToSoundFontInput() => new SoundFontInput { Id = SoundFontId, Name = Name.Trim(), InstrumentCategory = Category, Visibility = Visibility, License = License, OperationId = OperationId, Zones = Zones };

    /// <summary>
    /// The synthesizer request: a single whole catalog file is sent by id,
    /// anything else as sections.
    /// </summary>
    public SynthInput ToSynthInput()
    {
      // A synthesizer without sections sends only a file id, and that id is empty unless it wraps
      // one whole catalog file unchanged.
      if (!UsesSections)
        return new SynthInput
        {
          Id = SynthId,
          Name = Name.Trim(),
          Description = Description,
          InstrumentCategory = Category,
          Visibility = Visibility,
          SynthFileId = WrapsCatalogFile ? Parts[0].SourceFileId : "",
          Revision = Revision,
        };

      // A save echoes the revision the client read; only a new
      // synthesizer names its attempt.
      return new SynthInput
      {
        Id = SynthId,
        Name = Name.Trim(),
        Description = Description,
        InstrumentCategory = Category,
        Visibility = Visibility,
        InputRevision = 2,
        Sections = Parts.Select(p => p.ToSection()).ToList(),
        Revision = Revision,
        OperationId = SynthId == null ? OperationId : null,
      };
    }

    public int? Revision { get; set; }

    /// <summary>Whether the parts are one whole catalog file the site can play on its own.</summary>
    public bool WrapsCatalogFile => !UsesSections && Parts.Count == 1 && !Parts[0].Engine.HasValue && Parts[0].CatalogFile && Parts[0].Transpose == 0 && Parts[0].KeyLow == 0 && Parts[0].KeyHigh == 127;

    /// <summary>
    /// The save body for one part's patch.
    /// </summary>
    public static SynthPatchInput ToPatchInput(SynthBuilderPart part, InstrumentCategory category, SynthVisibility visibility = SynthVisibility.Private) => new SynthPatchInput { EngineKind = part.Engine.GetValueOrDefault(), Patch = part.Patch, InstrumentCategory = category, Visibility = visibility, SourceFileId = string.IsNullOrEmpty(part.SourceFileId) ? null : part.SourceFileId };

    /// <summary>Loads a synthesizer into the editor: its sections in order, or its document's zones, or its one file.</summary>
    /// <param name="document">The synthesizer's SoundFont document, when it has one.</param>
    public static SynthBuilderState Edit(InstrumentSynthesizer synth, SoundFont document, Func<string, InstrumentSynthFile> file)
    {
      var state = new SynthBuilderState
      {
        SynthId = synth.Id,
        Name = synth.Name,
        Description = synth.Description,
        Category = synth.InstrumentCategory,
        Visibility = synth.Visibility,
        SoundFontId = document?.Id,
        License = document?.License ?? License.Reserved,
        PublishedBytes = ((IEnumerable<InstrumentSynthSection>)synth.Sections).FirstOrDefault()?.SynthFile?.ByteLength,
        Revision = synth.Revision,
      };

      // Synthesizers that need the engine contract always load as sections and return early;
      // document zones are then never read.
      if (SynthRules.NeedsEngineContract(synth))
      {
        state._openedSections = true;
        foreach (var section in SynthRules.Ordered(synth))
        {
          var loaded = section.SynthFile;
          var engine = loaded == null ? null : SynthEngineDescriptor.For(loaded.EngineKind);
          // The lookup is only used when the section carries no file of its own.
          var source = loaded ?? file(section.SynthFileId);
          state.Parts.Add(new SynthBuilderPart
          {
            SourceFileId = section.SynthFileId,
            SourceName = source?.Name ?? section.SynthFileId,
            WebId = source?.WebId,
            CatalogFile = source?.UserId == null && source?.CanonicalAssetId == null,
            KeyLow = (byte)section.KeyLow,
            KeyHigh = (byte)section.KeyHigh,
            Transpose = section.Transpose,
            Engine = engine?.Kind,
            Patch = loaded?.PatchValues?.Copy(),
            VelocityLow = section.VelocityLow,
            VelocityHigh = section.VelocityHigh,
            Gain = section.Gain,
            Baseline = loaded?.PatchValues?.Copy(),
          });
        }

        return state;
      }

      if (document != null)
      {
        foreach (var zone in document.Zones.OrderBy(z => z.Order))
        {
          var source = zone.SourceFileId == null ? null : file(zone.SourceFileId);
          // Zones with no source file get empty strings rather than null.
          state.Parts.Add(new SynthBuilderPart { SourceFileId = zone.SourceFileId ?? "", SourceName = source?.Name ?? zone.SourceFileId ?? "", WebId = source?.WebId, CatalogFile = source?.UserId == null, KeyLow = zone.KeyLow, KeyHigh = zone.KeyHigh, Transpose = zone.Transpose });
        }
      }
      else
      {
        var source = ((IEnumerable<InstrumentSynthSection>)synth.Sections).FirstOrDefault()?.SynthFile;
        if (source != null)
          state.Parts.Add(new SynthBuilderPart { SourceFileId = source.Id, SourceName = source.Name, WebId = source.WebId, CatalogFile = source.UserId == null });
      }

      return state;
    }
  }
}
