/*
 * Builds keyboard practice scores for each key signature. The scale score has one single-octave
 * section and four two-octave sections: ascending, descending, contrary ascending and contrary
 * descending. The triad and seventh-chord scores walk a chord over the scale degrees in several
 * forms. CreatePivotPattern turns a run of scale notes into paired left/right chunks that climb
 * and then return, and the score builders group those chunks into segments. Every score is
 * requested through GetOrCreateScore with a title built from the key name. Every score starts from
 * CreatePart, which fixes the key, the training plan and the starting tempo. CreateSongStubs
 * exposes scales and triad chords for every mode and root note, and the public GetKeySignature
 * methods turn the same stubs into scores, parts or playables filtered by instrument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Songs.Seeds.Stubs.Chunkers;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using static Veldetro.Core.Songs.Scores.Notations.MeasureBarStyle;

namespace Veldetro.Core.Songs.Seeds.Exercises;

public class ScalesSeed : ExerciseSeed
{
    private static readonly Dictionary<ScaleDegree, double> _spacings = new()
    {
        [ScaleDegree.Tonic] = 1,
    };

    /// <summary>
    /// Starting tempo that CreatePart gives every part.
    /// </summary>
    private const int ScaleBpm = 88;
    private const int Beams = 2;

    // Splits the notes between both hands; runs of more than one note get their
    // endpoints marked and the return run appended.
    private static ChunkStub CreatePivotPattern(
        ScaleNote[] notes,
        bool desc,
        bool contrary,
        IFingeringPattern fingering,
        int? dur = null,
        int octaveOffset = -2,
        int spacing = 0,
        ushort? octaveNum = null
    )
    {
        // The notes are reversed before the split, so both hands get the descending order; desc is
        // also passed on so the split can take direction into account.
        if (desc)
        {
            notes = notes.Reverse().ToArray();
        }

        var (primary, secondary) = ChunkStub.GetPrimarySecondary(
            notes, desc, contrary, octaveOffset, spacing);

        // Each note is wrapped in its own one-element array, so every chunk holds one note per
        // hand.
        var lefts = primary.Select(n => new[] { n }).ToArray();
        var rights = secondary.Select(n => new[] { n }).ToArray();

        // A single-note run gets no first/final flags and no return leg.
        if (primary.Length > 1)
        {
            lefts.First().First().IsFirstNote = true;
            rights.First().First().IsFirstNote = true;
            lefts.Last().First().IsFinalNote = true;
            rights.Last().First().IsFinalNote = true;

            // Appending the reversed run without its last note makes the pattern turn round at the
            // top: the peak note is played once, then the run walks back to the start. For an
            // 8-note run that gives 8 + 7 = 15 chunks per hand. The appended notes are clones and
            // keep the flags set above: the last one, a clone of the start, ends the return leg on
            // the starting finger.
            lefts = lefts.Union(primary.Reverse().Skip(1)
                .Select(n => new[] { n.Clone() })).ToArray();
            // Union compares arrays by reference, and every array here is new, so nothing is
            // dropped and it acts as a plain concatenation.
            rights = rights.Union(secondary.Reverse().Skip(1)
                .Select(n => new[] { n.Clone() })).ToArray();
        }

        // dur and octaveNum pass through unchanged; null leaves them to ChunkStub.
        return new ChunkStub(lefts, rights, fingering, dur, octaveNum);
    }

    /// <summary>
    /// The steps run in chain order. First every segment is introduced at LowerIntermediate, and
    /// only segments whose BeatNumber is 0 get the left/right hand intro levels; the others get an
    /// empty list. Then every segment is trained to Intermediate and then to UpperIntermediate.
    /// </summary>
    private ScorePartTrainingPlan TrainScale(ScorePartTrainingPlan p) => p
        .IntroduceEachSegmentToLevel(SkillLevel.LowerIntermediate, seg => seg.BeatNumber == 0
            ? SkillLevels.LeftRightHandIntros
            : []
        )
        .TrainEachSegmentTo(SkillLevel.Intermediate)
        .TrainEachSegmentTo(SkillLevel.UpperIntermediate)
        ;

    /// <summary>
    /// The part starts with no segments; each score builder adds its own through WithSegment.
    /// </summary>
    private ScorePartStub CreatePart(KeySignature key) => new ScorePartStub([])
        .WithKeySignature(key)
        .WithTrainingPlan(TrainScale)
        .WithStartingBpm(ScaleBpm)
    ;

    public ScoreStub GetScale(KeySignature key, double popularity = 1)
    {
        // No subtitle is passed, so the factory receives whatever subtitle GetOrCreateScore
        // supplies.
        return GetOrCreateScore($"{key.Name} Scale", null, (title, subtitle) =>
        {
            // root is passed below as CreatePivotPattern's spacing argument, and it also selects
            // the base difficulty, octave offset and starting octave.
            var root = ScaleDegree.Tonic.ToDegreeNumber();

            // Build the scale notes from the key signature; marking them
            // as IsFirstNote/IsFinalNote is handled inside CreatePivotPattern
            var singles = new List<ScaleNote>();

            for (uint i = 0; i < 8; i++)
            {
                // The note index wraps with the scale length, and Math.Floor(i / 7.0) raises the
                // octave once i reaches 7. For a seven-note scale, i = 0..6 give the degrees in
                // octave 0 and i = 7 gives the tonic again in octave 1, so the run is 8 notes.
                singles.Add(new ScaleNote(key, key.Scale.Notes[(int)(i % key.Scale.Notes.Count)], (short)Math.Floor(i / 7.0)));
            }

            // Two-octave run used by the remaining sections
            var doubles = new List<ScaleNote>();

            for (uint i = 0; i < 15; i++)
            {
                // Same formula over 15 notes: i = 0..6 is octave 0, 7..13 is octave 1 and 14 is
                // octave 2. For a seven-note scale the run therefore ends on the tonic two octaves
                // up.
                doubles.Add(new ScaleNote(key, key.Scale.Notes[(int)(i % key.Scale.Notes.Count)], (short)Math.Floor(i / 7.0)));
            }

            // A root of 5 becomes -5, which keeps it non-zero for the difficulty check but makes
            // the later root > 0 test false.
            if (root == 5)
            {
                root *= -1;
            }

            // Only root 0 starts at difficulty 0; any other value, including the negated -5,
            // starts at 0.25.
            var baseDifficulty = root == 0 ? 0.0 : 0.25;

            // Alternate grouping sequences give variety between the sections
            // without requiring separate note lists
            var ascGrouping = new ChunkByMarkCount(key, [4, 3, 4, 3, 3, 4, 3, 4]);
            // The two sequences are the reverse of each other and both sum to 28.
            var desGrouping = new ChunkByMarkCount(key, [3, 4, 3, 4, 4, 3, 4, 3]);

            // The -2 offset is applied only when root is 0; every other root uses no offset.
            var octaveOffset = root == 0 ? -2 : 0;
            var fingering = key.Scale.Fingerings;
            short spacing = 0;

            // spacing is 0, so this is the middle octave number, lowered by one only when root is
            // positive.
            var octave = (ushort)(Octave.Middle.Number + spacing - (root > 0 ? 1 : 0));

            // The single-octave, ascending and contrary descending sections use the ascending
            // grouping, and the descending and contrary ascending sections use the descending one.
            var parts = new List<SegmentStub> {
                new SegmentStub([]).WithPattern(
                        CreatePivotPattern(singles.ToArray(), false, false, fingering, null, octaveOffset, root, octave)
                            .CreateGroups(ascGrouping)
                    )
                    .WithMeasureEnding(false, Iii)
                    .WithHeading("Single Octave")
                    .WithBeamGroups(2),
                new SegmentStub([]).WithPattern(
                        CreatePivotPattern(doubles.ToArray(), false, false, fingering, null, octaveOffset, root, octave)
                            .CreateGroups(ascGrouping)
                    )
                    .WithMeasureEnding(false, Iii)
                    .WithHeading("Ascending Section")
                    .WithBeamGroups(2)
                    .OnNewLine(),
                new SegmentStub([]).WithPattern(
                        CreatePivotPattern(doubles.ToArray(), true, false, fingering, null, octaveOffset, root, octave)
                            .CreateGroups(desGrouping)
                    )
                    .WithMeasureEnding(false, Iii)
                    .WithHeading("Descending Section")
                    .WithBeamGroups(2)
                    .OnNewLine(),
                new SegmentStub([]).WithPattern(
                        CreatePivotPattern(doubles.ToArray(), false, true, fingering, null, octaveOffset, root, octave)
                            .CreateGroups(desGrouping)
                    )
                    .WithMeasureEnding(false, Iii)
                    .WithHeading("Contrary Ascending Section")
                    .WithBeamGroups(2)
                    .OnNewLine(),
                new SegmentStub([]).WithPattern(
                        CreatePivotPattern(doubles.ToArray(), true, true, fingering, null, octaveOffset, root, octave)
                            .CreateGroups(ascGrouping)
                    )
                    .WithMeasureEnding(false, Iii)
                    .WithHeading("Contrary Descending Section")
                    .WithBeamGroups(2)
                    .OnNewLine(),
            };

            // Each segment's difficulty rises by 0.01 in list order, e.g. root 0 gives 0.00, 0.01,
            // 0.02, 0.03, 0.04 and other roots give 0.25 to 0.29; every segment gets the same
            // popularity.
            var part = CreatePart(key)
                .WithSegment(
                    parts
                        .Select((s, i) => s.WithDifficultyFraction(baseDifficulty + i * 0.01).WithPopularity(popularity))
                        .ToArray());

            // Scale scores pass 0 with the subtitle, while the chord scores pass 1.
            return CreateScore(title, key, [part]).WithSubtitle(subtitle, 0);
        });
    }

    // Walks the chord up the scale degrees, plays the tonic chord one octave higher,
    // then walks back down the scale degrees.
    private List<ChunkStub> GetChordIntervals(KeySignature key, ScaleDegree chordInterval, ushort inversion = 0)
    {
        // The ascending loop covers degrees 1 to 7 at the base octave, and the third argument of 1
        // lifts only the tonic chord in the middle.
        var patterns = new List<ChunkStub>();

        for (int i = 0; i < 7; i++)
        {
            var root = key.Scale.Notes[i % key.Scale.Notes.Count];

            patterns.Add(ChunkStub.ForChord(
                new KeyedChord(root, chordInterval, key, inversion),
                128,
                0,
                -2
            ));
        }

        patterns.Add(ChunkStub.ForChord(
            new KeyedChord(key.Scale.Notes.First(), chordInterval, key, inversion),
            128,
            1,
            -2
        ));

        // Starting at index 6 avoids repeating the raised tonic and ends on the base tonic, giving
        // 7 + 1 + 7 = 15 chunks.
        for (int i = 6; i >= 0; i--)
        {
            // The modulo only matters when the scale has fewer than seven notes; then the roots
            // wrap back to the start.
            var root = key.Scale.Notes[i % key.Scale.Notes.Count];

            patterns.Add(ChunkStub.ForChord(
                new KeyedChord(root, chordInterval, key, inversion),
                128,
                0,
                -2
            ));
        }

        return patterns;
    }

    /// <summary>
    /// Gives one arpeggio per degree, ascending only, so 7 chunks; it passes 64 where the chord
    /// methods pass 128.
    /// </summary>
    private List<ChunkStub> GetChordArpeggios(KeySignature key, ScaleDegree chordInterval, ushort inversion = 0)
    {
        var patterns = new List<ChunkStub>();

        for (int i = 0; i < 7; i++)
        {
            var root = key.Scale.Notes[i % key.Scale.Notes.Count];

            patterns.Add(ChunkStub.ForArpeggio(
                new KeyedChord(root, chordInterval, key, inversion),
                64,
                0,
                -2
            ));
        }

        return patterns;
    }

    // For each scale degree plays every inversion of its chord; chords with fewer
    // than four notes also get the root position one octave higher
    private List<ChunkStub> GetInversions(KeySignature key, ScaleDegree chordInterval)
    {
        var patterns = new List<ChunkStub>();
        // n, the number of degree numbers in the chord's flags, sets how many inversions each
        // degree gets: k runs from 0 to n - 1.
        var n = chordInterval.ToDegreeNumbers().Count;

        for (int i = 0; i < 7; i++)
        {
            var root = key.Scale.Notes[i % key.Scale.Notes.Count];
            for (ushort k = 0; k < n; k++)
            {
                patterns.Add(ChunkStub.ForChord(
                    new KeyedChord(root, chordInterval, key, k),
                    128,
                    0,
                    -2
                ));
            }

            // The extra root-position chunk with octave argument 1 is added only for chords with
            // fewer than four notes, so seventh-sized chords get no octave repeat.
            if (n < 4)
            {
                patterns.Add(ChunkStub.ForChord(
                    new KeyedChord(root, chordInterval, key, 0),
                    128,
                    1,
                    -2
                ));
            }
        }

        return patterns;
    }

    // Labels the roman numeral with the actual root note and chord quality
    private string GetChordFormula(KeySignature key, string numeral, int idx)
    {
        var root = key.Scale.Notes[idx % key.Scale.Notes.Count];
        // Only the quality of the first chord parsed from the numeral is used, giving a line such
        // as "- **V**: <root note> <quality>".
        var chordType = ChordSteps.FromRomanNumerals(numeral).First().Quality;

        return $"- **{numeral}**: {root.ToNoteString()} {chordType}";
    }

    public ScoreStub GetTriadChords(KeySignature key)
    {
        return GetOrCreateScore($"{key.Name} Triad Chords", null, (title, subtitle) =>
        {
            // All five segments are Beginner with falling popularity; only the last, the grouped
            // inversions, passes true to WithMeasureEnding.
            var part = CreatePart(key)
                .WithSegment(
                    new SegmentStub(GetChordIntervals(key, ScaleDegree.Mediant | ScaleDegree.Dominant).ToArray())
                        .WithMeasureEnding(false, Iii)
                        .WithDifficulty(SkillLevel.Beginner)
                        .WithPopularity(0.95)
                        .WithHeading("Triads")
                        .OnNewLine(),
                    new SegmentStub(GetChordArpeggios(key, ScaleDegree.Mediant | ScaleDegree.Dominant).ToArray())
                        .WithBeamGroups(4)
                        .WithMeasureEnding(false, Iii)
                        .WithDifficulty(SkillLevel.Beginner)
                        .WithPopularity(0.92)
                        .WithHeading("Arpeggios")
                        .OnNewLine(),
                    new SegmentStub(GetChordIntervals(key, ScaleDegree.Mediant | ScaleDegree.Dominant, 1).ToArray())
                        .WithMeasureEnding(false, Iii)
                        .WithDifficulty(SkillLevel.Beginner)
                        .WithPopularity(0.90)
                        .WithHeading("First Inversions")
                        .OnNewLine(),
                    new SegmentStub(GetChordIntervals(key, ScaleDegree.Mediant | ScaleDegree.Dominant, 2).ToArray())
                        .WithMeasureEnding(false, Iii)
                        .WithDifficulty(SkillLevel.Beginner)
                        .WithPopularity(0.90)
                        .WithHeading("Second Inversions")
                        .OnNewLine(),
                    new SegmentStub(GetInversions(key, ScaleDegree.Mediant | ScaleDegree.Dominant).ToArray())
                        .WithMeasureEnding(true, Iii)
                        .WithDifficulty(SkillLevel.Beginner)
                        .WithPopularity(0.80)
                        .WithHeading("Grouped Inversions")
                        .OnNewLine()
                );

            return CreateScore(title, key, [part]).WithSubtitle(subtitle, 1);
        });
    }

    public ScoreStub GetSeventhChords(KeySignature key)
    {
        return GetOrCreateScore($"{key.Name} Seventh Chords", null, (title, subtitle) =>
        {
            // Adding LeadingTone to the triad flags makes a four-note chord, so there are sections
            // for inversions 1 to 3 as well as root position.
            var part = CreatePart(key)
                .WithSegment(
                    new SegmentStub(GetChordIntervals(key, ScaleDegree.Mediant | ScaleDegree.Dominant | ScaleDegree.LeadingTone).ToArray())
                        .WithMeasureEnding(false, Iii)
                        .WithDifficulty(SkillLevel.Beginner)
                        .WithPopularity(0.7)
                        .WithHeading("Sevenths")
                        .OnNewLine(),
                    new SegmentStub(GetChordIntervals(key, ScaleDegree.Mediant | ScaleDegree.Dominant | ScaleDegree.LeadingTone, 1).ToArray())
                        .WithMeasureEnding(false, Iii)
                        .WithDifficulty(SkillLevel.Beginner)
                        .WithPopularity(0.7)
                        .WithHeading("First Inversions")
                        .OnNewLine(),
                    new SegmentStub(GetChordIntervals(key, ScaleDegree.Mediant | ScaleDegree.Dominant | ScaleDegree.LeadingTone, 2).ToArray())
                        .WithMeasureEnding(false, Iii)
                        .WithDifficulty(SkillLevel.Beginner)
                        .WithPopularity(0.7)
                        .WithHeading("Second Inversions")
                        .OnNewLine(),
                    new SegmentStub(GetChordIntervals(key, ScaleDegree.Mediant | ScaleDegree.Dominant | ScaleDegree.LeadingTone, 3).ToArray())
                        .WithMeasureEnding(false, Iii)
                        .WithDifficulty(SkillLevel.Beginner)
                        .WithPopularity(0.7)
                        .WithHeading("Third Inversions")
                        .OnNewLine(),
                    new SegmentStub(GetInversions(key, ScaleDegree.Mediant | ScaleDegree.Dominant | ScaleDegree.LeadingTone).ToArray())
                        .WithMeasureEnding(true, Iii)
                        .WithDifficulty(SkillLevel.Beginner)
                        .WithPopularity(0.7)
                        .WithHeading("Grouped Inversions")
                        .OnNewLine()
                );

            // As with the triads, 1 is passed with the subtitle.
            return CreateScore(title, key, [part]).WithSubtitle(subtitle, 1);
        });
    }

    private List<ScoreStub> GetExercisesForKeySignature(KeySignature? key)
    {
        // A null key expands into every key from CircleOfFifths.GetKeySignatures(true), and this
        // method runs once for each of them.
        if (key is null)
        {
            return CircleOfFifths.GetKeySignatures(true)
                .SelectMany(GetExercisesForKeySignature)
                .ToList();
        }

        // Each key yields its scale score and its triad-chord score.
        return [
            GetScale(key),
            GetTriadChords(key),
        ];
    }

    public List<Score> GetKeySignatureScores(KeySignature key, InstrumentType instrument = InstrumentType.Piano)
    {
        // Each stub is built with the seed's Context. A score is kept only if all of its parts
        // match the instrument, so a score with no parts also passes.
        return GetExercisesForKeySignature(key)
            .Select(s => s.Stub(Context))
            .Where(s => s.Parts.All(p => p.Instrument == instrument))
            .ToList();
    }

    private List<ScorePart> GetKeySignatureExerciseParts(KeySignature? key, InstrumentType instrument = InstrumentType.Piano)
    {
        // Unlike GetKeySignatureScores, this filters part by part, so a mixed score still
        // contributes its matching parts.
        return GetExercisesForKeySignature(key)
            .Select(s => s.Stub(Context))
            .SelectMany(s => s.Parts)
            .Where(p => p.Instrument == instrument)
            .ToList();
    }

    public List<IAmPlayable> GetKeySignatureExercisePlayables(KeySignature? key, InstrumentType instrument = InstrumentType.Piano)
    {
        // Cast throws InvalidCastException if any segment does not implement IAmPlayable.
        return GetKeySignatureExerciseParts(key, instrument)
            .SelectMany(p => p.Segments)
            .Cast<IAmPlayable>()
            .ToList();
    }

    private SongStub CreateScaleStub()
    {
        // The list is built from every mode in CircleOfFifths and each root note GetRootNotes
        // returns for it, with one scale score per key.
        return new SongStub(Classification, "Scales", () =>
        [
            .. CircleOfFifths.Modes.SelectMany(m =>
                CircleOfFifths.GetRootNotes(m, true).Select(root =>
                    GetScale(new KeySignature(root, m))
                )
            ),
        ])
            .WithAbout("Scales are the foundation of music theory, introducing you to each key signature while developing your ear. Each scale uses the same seven-note formula.");
    }

    private SongStub CreateTriadChordsStub()
    {
        // Same mode and root enumeration as the scales stub, with one triad-chord score per key.
        return new SongStub(Classification, "Chords", () =>
        [
            .. CircleOfFifths.Modes.SelectMany(m =>
                CircleOfFifths.GetRootNotes(m, true).Select(root =>
                    GetTriadChords(new KeySignature(root, m))
                )
            ),
        ])
            .WithAbout("All triad chords are formed with the same basic pattern. Practicing them will improve your dexterity and speed while building your musical theory even further.");
    }

    /// <summary>
    /// Only the scales and triad chords are exposed as songs.
    /// </summary>
    protected override List<SongStub> CreateSongStubs() => [
        CreateScaleStub(),
        CreateTriadChordsStub(),
    ];
}
