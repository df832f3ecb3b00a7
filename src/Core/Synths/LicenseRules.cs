using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths {
  // Whether one piece of work may be the *source* of another, and which license the result carries.
  // Licenses are not transitive, so this is rules on a graph, not something a row can decide
  // about itself.
  public static class LicenseRules {
    // The permissions every source from another user must grant before the result is allowed.
    public const LicenseGrant RequiredForRemix = LicenseGrant.Redistribute | LicenseGrant.DerivativeWork | LicenseGrant.CommercialUse;

    /// <summary>
    /// The order runs from most restrictive to least; anything not listed here, such as Gpl, Custom
    /// or GeneralUserGs, can still be forced by a share-alike source but is refused when picked
    /// directly.
    /// </summary>
    public static readonly License[] Choosable = new[] {
      License.Reserved,
      License.CcByNcNd,
      License.CcByNd,
      License.CcByNc,
      License.CcByNcSa,
      License.CcBySa,
      License.CcBy,
      License.Mit,
      License.Cc0,
    };

    /// <summary>Why a license may not be chosen, or null when it may.</summary>
    public static string ChoiceRefusal(License license, string attributionLine) {
      // Checked first, so a license outside the list is refused for that reason even when it would
      // also need a credit line.
      if (!Choosable.Contains(license)) {
        return $"{license} is not a license you can choose";
      }
      // A credit line of only whitespace counts as missing, the same test Derive applies to
      // sources.
      if ((LicenseGrants.Of(license) & LicenseGrant.AttributionRequired) != 0 && string.IsNullOrWhiteSpace(attributionLine)) {
        return $"{license} requires a credit line";
      }
      return null;
    }

    // ---- deriving -------------------------------------------------------------------------------

    /// <summary>What the sources permit for a result composed from them. When the result is not
    /// shared, sources the caller uploaded themselves are skipped: only other people's work can
    /// constrain it.</summary>
    /// <param name="callerId">The user composing the result.</param>
    /// <param name="requested">The license the result would carry if its sources imposed none.</param>
    /// <param name="shared">When false nobody else reads the result, so sources the caller
    /// uploaded themselves do not bind it.</param>
    /// <param name="uploadedByCaller">Sources the caller uploaded themselves.</param>
    public static DeriveResult Derive(IEnumerable<IAmLicensed> sources, string callerId, License requested, bool shared, IReadOnlyCollection<IAmLicensed> uploadedByCaller) {
      // When the caller only reads the result, sources they uploaded themselves cannot constrain
      // it: the permissions matter to other people, and nobody else can see a private work.
      return Derive(shared || uploadedByCaller == null || uploadedByCaller.Count == 0
        ? sources
        : sources.Where(s => !uploadedByCaller.Contains(s)), callerId, requested, shared, RequiredForRemix);
    }
    /// <summary>
    /// This overload filters nothing: every source the caller did not author, judged by UserId,
    /// must grant Redistribute, DerivativeWork and CommercialUse.
    /// </summary>
    public static DeriveResult Derive(IEnumerable<IAmLicensed> sources, string callerId, License requested, bool shared) {
      return Derive(sources, callerId, requested, shared, RequiredForRemix);
    }
    /// <summary>
    /// The first failure returns at once, so the refusal names only one source; Attributions then
    /// holds only the credits gathered up to that point.
    /// </summary>
    internal static DeriveResult Derive(IEnumerable<IAmLicensed> sources, string callerId, License requested, bool shared, LicenseGrant required) {
      // What the sources permit, so the caller knows what they can and may do.
      var allowed = new DeriveResult { License = requested };
      // Ordinal comparison, so credit lines that differ only in case or culture are both kept,
      // while an exact duplicate appears once.
      var attributions = new HashSet<string>(System.StringComparer.Ordinal);
      License? forced = null;
      // Starts with all three permissions set, so with no constraining sources the intersection is
      // full and the requested license only has to be choosable.
      LicenseGrant intersection = LicenseGrant.Redistribute | LicenseGrant.DerivativeWork | LicenseGrant.CommercialUse;
      bool anyAttribution = false;
      foreach (var source in sources) {
        var g = source.Grants();
        // Credits are gathered before the ownership skip, so the caller's own sources, synth
        // sources and GeneralUserGs sources still appear in the credits even when their license
        // does not demand one.
        if ((g & LicenseGrant.AttributionRequired) != 0 || source is SynthSource || source.License == License.GeneralUserGs) {
          if (!string.IsNullOrWhiteSpace(source.AttributionLine) && attributions.Add(source.AttributionLine)) {
            allowed.Attributions.Add(source.AttributionLine);
          }
        }
        // A source the caller uploaded themselves is their own work; its grants do not
        // constrain them.
        if (!string.IsNullOrEmpty(source.UserId) && source.UserId == callerId) {
          // Ownership is decided by UserId alone; a source with no UserId is always treated as
          // someone else's.
          continue;
        }
        // A missing permission is a refusal.
        foreach (var need in new[] { LicenseGrant.Redistribute, LicenseGrant.DerivativeWork, LicenseGrant.CommercialUse }) {
          // Only permissions named in required are checked; with zero required, no source is
          // refused for a missing grant.
          if ((required & need) != 0 && (g & need) == 0) {
            return Refuse(allowed, $"{source}: missing {need}");
          }
        }
        if ((g & LicenseGrant.AttributionRequired) != 0) {
          // A license that requires attribution needs a credit line: it is not an optional extra.
          if (string.IsNullOrWhiteSpace(source.AttributionLine)) {
            return Refuse(allowed, $"{source}: no credit line recorded");
          }
          anyAttribution = true;
        }
        // Folded only after the permission checks pass, so the intersection reflects sources that
        // were accepted.
        intersection &= g;
        if ((g & LicenseGrant.ShareAlike) != 0) {
          // Any two share-alike sources must carry the identical license; for example CcBySa and
          // CcByNcSa cannot be mixed, even though both share alike.
          if (forced.HasValue && forced.Value != source.License) {
            return Refuse(allowed, "These sounds cannot be combined: their licenses require different share-alike terms");
          }
          forced = source.License;
        }
      }
      // A forced share-alike license replaces requested regardless of what the caller asked for.
      allowed.License = forced ?? requested;
      // A license the chooser would not offer can still be what the sources force — and when
      // nobody else reads the result, nobody is promised anything about it.
      if (!Choosable.Contains(allowed.License.Value) && !(!shared && allowed.License == License.Unknown)) {
        return Refuse(allowed, "Choose a license for this document");
      }
      // The result may grant nothing more than every source did…
      var result = LicenseGrants.Of(allowed.License);
      // Compares only the three permission bits; for example a CC0 result over a CcByNc source
      // fails because CommercialUse is missing from the intersection.
      if ((result & ~intersection & (LicenseGrant.Redistribute | LicenseGrant.DerivativeWork | LicenseGrant.CommercialUse)) != 0) {
        return Refuse(allowed, "The result license grants permissions a source withholds");
      }
      // …and a redistributable result of sources that require attribution must require it too.
      if (anyAttribution && (result & LicenseGrant.AttributionRequired) == 0 && (result & LicenseGrant.Redistribute) != 0) {
        return Refuse(allowed, "The result license must require attribution");
      }
      // Allowed is set only here, so every refusal path leaves it false with Refusal filled in.
      allowed.Allowed = true;
      return allowed;
    }
    private static DeriveResult Refuse(DeriveResult result, string refusal) {
      result.Refusal = refusal;
      return result;
    }
  }

  // What the reader needs to present a license: its terms in words, not its code.
  public sealed class LicenseDescription {
    public string Name { get; }
    public string May { get; }
    public string Must { get; }
    public string Credit { get; }

    public LicenseDescription(string name, string may, string must, string credit) {
      Name = name;
      May = may;
      Must = must;
      Credit = credit;
    }
    /// <summary>
    /// May is always yielded, while Must and Credit are skipped when null, so the line count varies
    /// from two to four.
    /// </summary>
    public IEnumerable<string> Lines {
      get {
        yield return Name;
        yield return May;
        if (Must != null) {
          yield return Must;
        }
        if (Credit != null) {
          yield return Credit;
        }
      }
    }
  }
  public static class LicenseText {
    public static LicenseDescription Describe(IAmLicensed licensed) {
      LicenseGrant grants = licensed.Grants();
      var may = new List<string>();
      if ((grants & LicenseGrant.DerivativeWork) != 0) {
        may.Add("remix");
      }
      if ((grants & LicenseGrant.Redistribute) != 0) {
        may.Add("share");
      }
      if ((grants & LicenseGrant.CommercialUse) != 0) {
        may.Add("sell");
      }
      var must = new List<string>();
      if ((grants & LicenseGrant.AttributionRequired) != 0) {
        must.Add("credit the author");
      }
      if ((grants & LicenseGrant.ShareAlike) != 0) {
        must.Add("share alike");
      }
      return new LicenseDescription(
        Name(licensed.License),
        may.Count == 0 ? "You may: play it here" : "You may: play, " + string.Join(", ", may),
        must.Count == 0 ? null : "You must: " + string.Join(", ", must),
        string.IsNullOrWhiteSpace(licensed.AttributionLine) ? null : "Credit: " + OneLine(licensed.AttributionLine));
    }
    // A credit is shown on one line: every run of whitespace becomes a single space.
    private static string OneLine(string text) {
      // Splitting on a null separator array splits on every whitespace character, including
      // newlines and tabs.
      return string.Join(" ", text.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>An instrument's license is its first section's synth file's.</summary>
    public static LicenseDescription Describe(InstrumentSynthesizer synth) {
      // An instrument with no sections, or whose first section has no InstrumentSynthFile, gets
      // null rather than a description.
      return synth.Sections.FirstOrDefault()?.SynthFile is InstrumentSynthFile file
        ? Describe(file) : null;
    }

    public static string Name(License license) {
      switch (license) {
        case License.Unknown: return "License unknown";
        case License.Private: return "Private";
        case License.Public: return "Public";
        case License.Reserved: return "All rights reserved";
        case License.Custom: return "Custom license";
        case License.CcByNcNd: return "Creative Commons Attribution-NonCommercial-NoDerivatives (CC BY-NC-ND)";
        case License.CcByNd: return "Creative Commons Attribution-NoDerivatives (CC BY-ND)";
        case License.CcByNc: return "Creative Commons Attribution-NonCommercial (CC BY-NC)";
        case License.CcByNcSa: return "Creative Commons Attribution-NonCommercial-ShareAlike (CC BY-NC-SA)";
        case License.CcBySa: return "Creative Commons Attribution-ShareAlike (CC BY-SA)";
        case License.CcBy: return "Creative Commons Attribution (CC BY)";
        case License.Gpl: return "GNU General Public License (GPL)";
        case License.Mit: return "MIT License";
        case License.GeneralUserGs: return "GeneralUser GS License v2.0";
        case License.Cc0: return "Creative Commons Zero (CC0)";
        case License.PublicDomain: return "Public domain";
        case License.Exercise: return "Public domain (exercise)";
        // Values not listed here read the same as Unknown instead of throwing.
        default: return "License unknown";
      }
    }
  }
}
