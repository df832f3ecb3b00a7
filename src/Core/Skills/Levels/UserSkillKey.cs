/*
 * Tracks one user's skill on one instrument in one key signature and practice domain, on top of
 * the shared level, score and decay logic of the base skill class. A KeySig of 0 stands for no
 * specific key: it shows as "all" and keeps the base level constant, while a specific key uses
 * 1000. The skill id and the rank query are both built from the same fields: instrument, key and
 * practice domain.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using System.Text.Json.Serialization;
using Veldetro.Core.Songs.Scores.Signatures;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using static IZ.Core.Data.DataModelLoader;

namespace Veldetro.Core.Skills.Levels;


/// <summary>
/// Skill of playing in a given key 
/// </summary>
[ApiDocs("Skill within a given key")]
[ApiKey(nameof(UserId), nameof(InstrumentType), nameof(KeySig), nameof(PracticeDomain))]
[ApiIndex(nameof(InstrumentType), nameof(KeySig), nameof(PracticeDomain), nameof(Points))]
[Table("UserSkillKeys")]
public class UserSkillKey : UserSkill {
    /// <summary>
    /// [DB] the key signature
    /// </summary>
    public ushort KeySig { get; set; }
    /// <summary>
    /// What component of playing the chord this skill represents.
    /// </summary>
    public PracticeDomain PracticeDomain { get; set; }


    /// <summary>
    /// KeySignature is null whenever KeySig is 0, so such a skill shows as "all".
    /// </summary>
    [JsonIgnore]
    [Observable("key_sig")]
    public string KeyName => KeySignature?.ToString() ?? "all";

    /// <summary>
    /// [DB] the STARTING key signature
    /// </summary>
    [ApiDocs("[DB] the STARTING key signature")]
    [NotMapped]
    [JsonIgnore]
    public KeySignature KeySignature {
        // The cached value is built lazily from KeySig, and 0 maps to null rather than to a key.
        get => _keySignature ??= KeySig == 0 ? null : new KeySignature(KeySig);
        set {
            // Assigning null stores 0, so the "all" case survives a round trip through the
            // database column.
            KeySig = value != null ? value.Numeric : (ushort)0;
            _keySignature = value;
        }
    }

    /// <summary>
    /// ComputeNewLevel passes this constant to SkillCurve.GetSkillLevelFromExp along with Points.
    /// </summary>
    protected override int SkillKonst => KeySig == 0 ? base.SkillKonst : 1000;
    private KeySignature _keySignature = null;


    public override string SkillId {
        get {
            var id = ModelId.CreateChildId(InstrumentType.ToString(), KeyName.ToSnakeCase(true, '_'), "-");
            // The domain segment is added only when the domain is not All, so All-domain ids have
            // just the instrument and key parts.
            if (PracticeDomain is not PracticeDomain.All) {
                id = ModelId.CreateChildId(id, PracticeDomain.ToString().ToSnakeCase(true, '_'), "-");
            }

            return id;
        }
    }

    public override void MigrateFrom(UserSkill o) {
        if (o is not UserSkillKey other) {
            throw new ArgumentException($"{o.GetType().Name} is not a {nameof(UserSkillKey)}");
        }

        KeySig = other.KeySig;
        // The cache must be cleared, or the getter would keep returning the key from before the
        // copy.
        _keySignature = null;
        PracticeDomain = other.PracticeDomain;
        base.MigrateFrom(other);
    }

    protected override IZQueryable<UserSkill> GetRankQuery() {
        return Context.QueryFor<UserSkillKey>()
            .Filter(k => k.InstrumentType == InstrumentType && 
                         k.KeySig == KeySig && 
                         k.PracticeDomain == PracticeDomain);
    }

    public override string ToString() {
        return $"<{Skill}[{(int)Skill}] Score={Score} Plays={PlayCount} #{KeySignature} [{UserId}-{InstrumentType}]>";
    }
}
