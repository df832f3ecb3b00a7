/*
 * Builds one ear-training song stub whose scores are five stages: four single-note phrases in
 * octave 4, each in a fixed key, and one stage of triads in C major. CreateSongStubs hands the
 * stub a lambda, so Stages and the chunk builders run only when that lambda is invoked. Every
 * stage is titled "Ear Training" with the subtitle "<title> v<StageVersion>". ScoreIdFor passes
 * that same title and subtitle to ScoreStub.GetId, so the titles in TitleFor must match the
 * subtitles written in Stages and ChordStage.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Songs.SongCredits;

namespace Veldetro.Core.Songs.Seeds.Exercises {
  /// <summary>The ear-training exercise.</summary>
  public class EarTrainingSeed : ExerciseSeed {
    public const string SongId = "ear-training";
    /// <summary>Version appended to each stage's subtitle and score id.</summary>
    public const int StageVersion = 1;

    /// <summary>
    /// Listed in the order Stages builds them, and each value is one TitleFor accepts; any other id
    /// makes ScoreIdFor throw.
    /// </summary>
    public static readonly string[] StageIds = {"tonic-triad", "major-degrees", "other-keys",
        "natural-minor", "chord-qualities"};

    /// <summary>
    /// Eight notes cycling through the C major tonic triad C-E-G.
    /// </summary>
    public static readonly NoteProperName[] TonicTriad = {NoteProperName.C, NoteProperName.E,
        NoteProperName.G, NoteProperName.C, NoteProperName.E, NoteProperName.G, NoteProperName.C,
        NoteProperName.E};

    /// <summary>
    /// The seven degrees of C major, followed by the tonic again.
    /// </summary>
    public static readonly NoteProperName[] MajorDegrees = {NoteProperName.C, NoteProperName.D,
        NoteProperName.E, NoteProperName.F, NoteProperName.G, NoteProperName.A, NoteProperName.B,
        NoteProperName.C};

    /// <summary>
    /// Notes of G major, opening with its tonic triad G-B-D.
    /// </summary>
    public static readonly NoteProperName[] OtherKeys = {NoteProperName.G, NoteProperName.B,
        NoteProperName.D, NoteProperName.G, NoteProperName.A, NoteProperName.C, NoteProperName.D,
        NoteProperName.G};

    /// <summary>
    /// A natural minor from A up to A; the letters match C major's, but the A minor key signature
    /// in Stages makes A the tonic.
    /// </summary>
    public static readonly NoteProperName[] NaturalMinor = {NoteProperName.A, NoteProperName.B,
        NoteProperName.C, NoteProperName.D, NoteProperName.E, NoteProperName.F, NoteProperName.G,
        NoteProperName.A};

    /// <summary>
    /// Holds a single stub; each time the lambda runs, Stages builds a new stage array.
    /// </summary>
    protected override List<SongStub> CreateSongStubs() {
      return new List<SongStub> {
        new SongStub(Classification, "Ear Training", () => Stages().ToArray())
            .WithExerciseKind(ExerciseKind.EarTraining)
            .WithAbout("Hear a note in a key and name its scale degree. A tonic cadence plays " +
                       "first. No instrument required.")
      };
    }

    private ScoreStub[] Stages() {
      return new[] {
        Stage("Tonic Triad", "tonic-triad",
          new KeySignature(NoteProperName.C, SongKeyMode.Major), Phrase(4, TonicTriad)),
        Stage("Major Degrees", "major-degrees",
          new KeySignature(NoteProperName.C, SongKeyMode.Major), Phrase(4, MajorDegrees)),
        Stage("Other Keys", "other-keys",
          new KeySignature(NoteProperName.G, SongKeyMode.Major), Phrase(4, OtherKeys)),
        Stage("Natural Minor", "natural-minor",
          new KeySignature(NoteProperName.A, SongKeyMode.Minor), Phrase(4, NaturalMinor)),
        ChordStage()
      };
    }

    /// <summary>
    /// Flattens all phrases into one segment in one part, with difficulty 0.2 on both and an
    /// identity training plan; for example, Phrase(4, MajorDegrees) gives eight chunks and so one
    /// eight-chunk segment.
    /// </summary>
    private ScoreStub Stage(string subtitle, string stageId, KeySignature key,
                            params ChunkStub[][] phrases) {
      var chunks = phrases.SelectMany(p => p).ToArray();
      var stubs = new[] { new SegmentStub(chunks).WithKeySignature(key).WithDifficultyFraction(.2) };
      var part = new ScorePartStub(key, stubs).WithKeySignature(key).WithDifficultyFraction(.2)
        .WithPopularity(1).WithTrainingPlan(plan => plan);
      return new ScoreStub(Classification, "Ear Training", () => new List<ScorePartStub> { part })
        .WithSubtitle(subtitle + " v" + StageVersion, 0)
        .WithKeySignature(key)
        .WithPrimaryArtist(WellKnownArtist.MusicTheory)
        .WithAbout($"Stage {stageId}, version {StageVersion}.");
    }

    /// <summary>
    /// Five root-position triads of C major: C major, A minor, B diminished, F major and D minor.
    /// The chord quality is carried by the interval flags while the mode argument is Major for each
    /// chord, and difficulty 0.4 is twice that of the note stages.
    /// </summary>
    private ScoreStub ChordStage() {
      var key = new KeySignature(NoteProperName.C, SongKeyMode.Major);
      var chunks = new[] {
        ChordChunk(NoteProperName.C, MusicInterval.ThirdMajor | MusicInterval.Fifth, 4,
          NoteProperName.C, NoteProperName.E, NoteProperName.G),
        ChordChunk(NoteProperName.A, MusicInterval.ThirdMinor | MusicInterval.Fifth, 3,
          NoteProperName.A, NoteProperName.C, NoteProperName.E),
        ChordChunk(NoteProperName.B, MusicInterval.ThirdMinor | MusicInterval.FifthDim, 3,
          NoteProperName.B, NoteProperName.D, NoteProperName.F),
        ChordChunk(NoteProperName.F, MusicInterval.ThirdMajor | MusicInterval.Fifth, 3,
          NoteProperName.F, NoteProperName.A, NoteProperName.C),
        ChordChunk(NoteProperName.D, MusicInterval.ThirdMinor | MusicInterval.Fifth, 4,
          NoteProperName.D, NoteProperName.F, NoteProperName.A)
      };
      var stubs = new[] { new SegmentStub(chunks).WithKeySignature(key).WithDifficultyFraction(.4) };
      var part = new ScorePartStub(key, stubs).WithKeySignature(key).WithDifficultyFraction(.4)
        .WithPopularity(1).WithTrainingPlan(plan => plan);
      return new ScoreStub(Classification, "Ear Training", () => new List<ScorePartStub> { part })
        .WithSubtitle("Chord Qualities v" + StageVersion, 0)
        .WithKeySignature(key)
        .WithPrimaryArtist(WellKnownArtist.MusicTheory)
        .WithAbout($"Stage chord-qualities, version {StageVersion}.");
    }

    /// <summary>
    /// Makes one chunk per name, all at the same octave and in the order given.
    /// </summary>
    private static ChunkStub[] Phrase(ushort octave, params NoteProperName[] names) {
      return names.Select(n => NoteChunk(n, octave)).ToArray();
    }

    /// <summary>
    /// The chord label is C with a unison interval whatever the note is, and the length of 128 goes
    /// to both the constructor and BeatDuration, half of a chord chunk's 256.
    /// </summary>
    private static ChunkStub NoteChunk(NoteProperName name, ushort octave) {
      // One primary mark holding one note; the matching secondary mark on the next line is empty.
      var stubNotes = new[] { new[] { new ScaleNote(name, 0) } };
      var echoNotes = new[] { System.Array.Empty<ScaleNote>() };
      var chunk = new ChunkStub(stubNotes, echoNotes, null, 128L,
        octave).WithChords(new Chord(NoteProperName.C, MusicInterval.Unison, SongKeyMode.Major), null);
      chunk.BeatDuration = 128L;
      return chunk;
    }

    private static ChunkStub ChordChunk(NoteProperName root, MusicInterval interval, ushort octave,
                                        params NoteProperName[] names) {
      // All names go into one mark, so the triad is stored as a single stacked chord rather than a
      // sequence.
      var notes = names.Select(n => new ScaleNote(n, 0)).ToArray();
      var stubNotes = new[] { notes };
      var echoNotes = new[] { System.Array.Empty<ScaleNote>() };
      var chunk = new ChunkStub(stubNotes, echoNotes, null, 256L,
        octave).WithChords(new Chord(root, interval, SongKeyMode.Major), null);
      chunk.BeatDuration = 256L;
      return chunk;
    }

    /// <summary>
    /// For example, "other-keys" maps to "Other Keys" and then, with StageVersion 1, to "Other Keys
    /// v1"; an unknown id throws ArgumentException from TitleFor.
    /// </summary>
    public static string ScoreIdFor(string stageId) {
      return ScoreStub.GetId("Ear Training",
        TitleFor(stageId) + " v" + StageVersion);
    }

    private static string TitleFor(string stageId) {
      return stageId switch {
          "tonic-triad" => "Tonic Triad",
          "major-degrees" => "Major Degrees",
          "other-keys" => "Other Keys",
          "natural-minor" => "Natural Minor",
          "chord-qualities" => "Chord Qualities",
          _ => throw new System.ArgumentException("Unknown ear-training stage " + stageId)
      };
    }
  }
}
