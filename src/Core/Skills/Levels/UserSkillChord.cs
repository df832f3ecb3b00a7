using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Veldetro.Core.Skills.Patterns;
using Veldetro.Core.Skills.Chords;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using static IZ.Core.Data.DataModelLoader;

namespace Veldetro.Core.Skills.Levels;

/// <summary>
/// Skill for a specific chord pattern 
/// </summary>
[ApiDocs("Skill for a specific chord pattern")]
[ApiKey(nameof(UserId), nameof(InstrumentType), nameof(ChordVal), nameof(PatternId), nameof(PracticeDomain))]
[ApiIndex(nameof(InstrumentType), nameof(ChordVal), nameof(PatternId), nameof(PracticeDomain), nameof(Points))]
[Table("UserSkillChords")]
public class UserSkillChord : UserSkill
{
    private Chord _chord = null;
    
    /// <summary>
    /// The chord
    /// </summary>
    [ApiDocs("The chord")]
    [NotMapped]
    public Chord Chord {
        // The Chord object is built lazily from ChordVal and cached until _chord is cleared.
        get => _chord ??= new Chord(ChordVal);
        // Setting Chord updates both the cache and the stored ChordVal.
        set => ChordVal = (_chord = value).ToNumber();
    }

    /// <summary>
    /// the chord number that represents the chord, it's "accidental-ness" and octave.
    /// </summary>
    [Column("Chord")]
    public ulong ChordVal { get; set; }

    /// <summary>
    /// The pattern the skill is for, if any
    /// </summary>
    [ApiDocs("If non-null, this skill represents a specific pattern of playing the chord")]
    [MaxLength(128)]
    [ForeignKey(nameof(Pattern))]
    public string PatternId { get; set; }

    /// <summary>
    /// The pattern skill has been broken down into. Can contain additional details depending
    /// on the pattern category. If one of the more specific strat is not extracted, Normal will
    /// become the practice
    /// </summary>
    public SkillPattern Pattern { get; set; }

    /// <summary>
    /// What component of playing the chord this skill represents.
    /// </summary>
    public PracticeDomain PracticeDomain { get; set; }


    public override string SkillId {
        get {
            // The id is made of instrument, chord, pattern and domain; an empty pattern part is
            // used when PatternId is null.
            var id = ModelId.CreateChildId(InstrumentType.ToString(), Chord.ToString().ToSnakeCase(true, '_'), "-");
            id = ModelId.CreateChildId(id, PatternId ?? "", "-");
            // The domain is added only when it is not All, so All ids stay shorter.
            if (PracticeDomain is not PracticeDomain.All) {
                id = ModelId.CreateChildId(id, PracticeDomain.ToString().ToSnakeCase(true, '_'), "-");
            }

            return id;
        }
    }

    public override void MigrateFrom(UserSkill o) {
        if (o is not UserSkillChord other) {
            throw new ArgumentException($"{o.GetType().Name} is not a {nameof(UserSkillChord)}");
        }

        ChordVal = other.ChordVal;
        // The cache is cleared so Chord is rebuilt from the copied ChordVal.
        _chord = null;
        PatternId = other.PatternId;
        PracticeDomain = other.PracticeDomain;
        base.MigrateFrom(other);
    }

    protected override IZQueryable<UserSkill> GetRankQuery() {
        // Ranks against the same instrument, chord and domain; a null PatternId matches only
        // records whose PatternId is also null.
        return Context.QueryFor<UserSkillChord>()
            .Filter(k => k.InstrumentType == InstrumentType &&
                                  k.ChordVal == ChordVal && 
                                                        k.PracticeDomain == PracticeDomain &&
                                  (
                                      PatternId == null && k.PatternId == null ||
                                      (k.PatternId != null && k.PatternId.Equals(PatternId))
                                  )
            );
    }
}
