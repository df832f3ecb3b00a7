/*
 * Turns a finished attempt's leaf score histories into per-user skill rows for the played score
 * part. Apply is the entry point: it filters the leaves, reads the practice domain and tested key
 * signatures, then updates song rows, key rows and chord rows in that order, with the rhythm pad
 * stopping after songs. Each helper loads the user's matching rows, creates any missing row with a
 * zero play count, then raises the count once per distinct target and appends leaf histories. New
 * rows are handed to context.Data.AddAsync and loaded rows are changed in place; no save is issued
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Skills;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Skills.Patterns;
using Veldetro.Core.Skills.Seed;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Exercises;

/// <summary>
/// Resolves and applies per-skill attribution from a finished attempt's leaf scores.
/// - UserSkillSong: one row per playable index (skipped for rhythm training stage scores outside the pad).
/// - UserSkillKey: one row per tested key signature (skipped for the rhythm pad).
/// - UserSkillChord: heard chords for reading/aural, played chord shapes for played sessions
///   (skipped for the rhythm pad).
/// Each touched row gets its play count raised and the leaf scores added to its history.
/// </summary>
public static class SkillAttribution
{
  /// <summary>
  /// Caps the tested keys taken from the attempt; ApplyKeySkills allows one extra slot so the
  /// Played domain's added key 0 still fits.
  /// </summary>
  public const int MaxReadingKeys = 20;
  /// <summary>
  /// Caps the raw chord and pattern pairs before duplicates are removed, so fewer distinct chord
  /// rows can result.
  /// </summary>
  public const int MaxChordPatterns = 20;

  public static async Task Apply(
   IZContext context,
   ScorePart scorePart,
   UserScoreSession session,
   GradedAttempt attempt,
   params UserScoreHistory[] histories
   )
  {
    // Only histories with a positive PlayableIndex count as leaves; if none remain, no query runs
    // and nothing changes.
    var leaves = histories.Where(h => h.PlayableIndex > 0).ToArray();
    if (leaves.Length == 0)
      return;

    // Every row is attributed to the first leaf's user; UserId on the other leaves is not checked.
    var userId = leaves[0].UserId;
    // A missing preparation or definition falls back to the enum's default value.
    var domain = session.ExercisePreparation?.Definition?.Domain ?? default;
    var testedKeys = TestedKeySignatures(scorePart, session, attempt).Take(MaxReadingKeys).ToList();

    var rhythmPad = session.ExercisePreparation?.Kind == ExerciseKind.RhythmTraining;
    // A rhythm pad gets song rows and then returns; a rhythm stage score outside the pad skips
    // song rows but still gets key and chord rows; any other score gets all three.
    if (rhythmPad || !RhythmTrainingSeed.IsStageScore(scorePart.ScoreId))
      await ApplySongStates(context, scorePart, userId, leaves);
    if (rhythmPad)
      return;

    await ApplyKeySkills(context, scorePart, userId, domain, testedKeys, leaves);
    await ApplyChordSkills(context, scorePart, session, attempt, userId, domain, leaves);
  }

  // UserSkillSong: one row per playable index found in the leaf scores.
  static async Task ApplySongStates(
   IZContext context,
   ScorePart scorePart,
   string userId,
   UserScoreHistory[] leaves)
  {
    var byPlayable = leaves.GroupBy(h => h.PlayableIndex).ToDictionary(g => g.Key, g => g.ToList());
    var songStates = await ZContexts.QueryFor<UserSkillSong>(context)
     .FilterScorePart(userId, scorePart.ScoreId, scorePart.Id)
     .LoadDataModelsAsync();
    // Loaded rows are given the same ScorePart instance that new rows receive below.
    foreach (var s in songStates)
      s.ScorePart = scorePart;

    foreach (var playableIndex in byPlayable.Keys)
    {
      var userState = songStates.FirstOrDefault(s => s.PlayableIndex == playableIndex);
      if (userState == null)
      {
        userState = new UserSkillSong
        {
          Context = context,
          UserId = userId,
          Skill = SkillLevel.MelodyIntro,
          InstrumentType = scorePart.Instrument,
          ScorePartScoreId = scorePart.ScoreId,
          ScorePartId = scorePart.Id,
          ScorePart = scorePart,
          PlayableIndex = playableIndex,
          PlayCount = 0,
          DecayedAt = ZEnv.Now
        };
        songStates.Add(userState);
        await context.Data.AddAsync(userState);
      }

      // The count rises once per playable index per attempt; for example, three leaves at index 2
      // add one play and three histories.
      userState.PlayCount++;
      foreach (var h in leaves.Where(h => h.PlayableIndex == userState.PlayableIndex))
        userState.AddHistory(h);
    }
  }

  // UserSkillKey: one row upserted per distinct key signature tested.
  static async Task ApplyKeySkills(
   IZContext context,
   ScorePart scorePart,
   string userId,
   PracticeDomain domain,
   List<KeySignature> testedKeys,
   UserScoreHistory[] leaves
   )
  {
    var keyNums = testedKeys.Select(k => k.Numeric).Distinct().ToList();
    // Played attempts always count toward key 0 as well; the Distinct that follows drops it if key
    // 0 was already tested.
    if (domain == PracticeDomain.Played) keyNums.Add(0);
    keyNums = keyNums.Distinct().Take(MaxReadingKeys + 1).ToList();
    // This is empty only when no measure falls in the range and the domain is not Played.
    if (keyNums.Count == 0)
      return;

    var songKeys = await ZContexts.QueryFor<UserSkillKey>(context)
     .Filter(s => s.UserId.Equals(userId)
      && (int)s.InstrumentType == (int)scorePart.Instrument
      && (int)s.PracticeDomain == (int)domain
      && keyNums.Contains(s.KeySig))
     .LoadDataModelsAsync();

    foreach (var keySig in keyNums)
    {
      // The list includes rows created earlier in this loop, but keyNums is already distinct, so
      // each key gets one row.
      var userState = songKeys.FirstOrDefault(s => s.KeySig == keySig && s.PracticeDomain == domain);
      if (userState == null)
      {
        userState = new UserSkillKey
        {
          Context = context,
          UserId = userId,
          InstrumentType = scorePart.Instrument,
          KeySig = keySig,
          PracticeDomain = domain,
          PlayCount = 0,
          DecayedAt = ZEnv.Now
        };
        songKeys.Add(userState);
        await context.Data.AddAsync(userState);
      }

      userState.PlayCount++;
      // Every leaf goes into every key row; scores are not split by the measure a key applies to.
      foreach (var h in leaves)
        userState.AddHistory(h);
    }
  }

  // All key signatures covered by the attempt's tested measures.
  // Hit-based would exclude keys for struggling users — the point is the skill was tested.
  static List<KeySignature> TestedKeySignatures(
   ScorePart scorePart,
   UserScoreSession session,
   GradedAttempt attempt
   )
  {
    // If the options or beat range are null, all measures of all staves count.
    var range = attempt.Options?.BeatRange;

    IEnumerable<Measure> measures = scorePart.Staves.SelectMany(s => s.Measures);
    if (range != null)
      measures = measures.Where(m => range.ContainsBeat(m));

    // The order follows staves, then measures, so MaxReadingKeys keeps the earliest distinct keys.
    return measures
     .Select(m => m.KeySignature)
     .Distinct()
     .ToList();
  }

  // Chord shapes heard in the attempt's marks, paired with the block-triad pattern id.
  static List<(Chord Chord, string PatternId)> ReadingChords(UserScoreSession session, GradedAttempt attempt)
  {
    var result = new List<(Chord Chord, string PatternId)>();
    if (session.ExercisePreparation == null)
      return result;

    // With no block triad pattern, no pairs can be formed, so the method returns early.
    var blockTriadPatternId = BlockTriadPatternId();
    if (blockTriadPatternId == null)
      return result;

    foreach (var gradedStaff in attempt.Staves)
    {
      foreach (var gradedMark in gradedStaff.GradedMeasures.SelectMany(m => m.GradedMarks))
      {
        // A note counts as heard only if it was expected, hit at least once and has a pitch; the
        // first one becomes the root.
        var heardNotes = gradedMark.GradedNotes
         .Where(n => n.NoteCount > 0 && n.NotesHit > 0)
         .Select(n => n.ExpectedNote)
         .Where(n => n.Pitch != null)
         .ToList();
        if (heardNotes.Count < 2)
          continue;

        var root = NoteLetters.ToNoteProperName(
         heardNotes[0].NoteLetter,
         (int)heardNotes[0].Accidental.ToSemitones());
        // Quality comes from semitone differences: C, Eb, Gb gives third note minus first = 6, so
        // diminished; C, Eb, G gives second minus first = 3, so minor; anything else is major. C#
        // % keeps the sign, so a difference of -6 does not match, while Math.Abs lets -3 count as
        // minor.
        var third = heardNotes.Count >= 3
            && (heardNotes[2].Pitch!.ToSemitoneNumber() - heardNotes[0].Pitch!.ToSemitoneNumber()) % 12 == 6
         ? MusicInterval.ThirdMinor | MusicInterval.FifthDiminished
            : heardNotes.Count >= 2
         && Math.Abs((heardNotes[1].Pitch!.ToSemitoneNumber() - heardNotes[0].Pitch!.ToSemitoneNumber()) % 12) == 3 ? MusicInterval.ThirdMinor | MusicInterval.Fifth
         : MusicInterval.ThirdMajor | MusicInterval.Fifth;

        // Mode and the last argument stay fixed whatever quality was chosen.
        var chord = new Chord(root, third, SongKeyMode.Major, 0);
        result.Add((chord, blockTriadPatternId));
      }
    }

    return result;
  }

  // Chord shapes actually played (tally).
  static List<(Chord Chord, string PatternId)> PlayedChords(ScorePart scorePart, GradedAttempt attempt)
  {
    var result = new List<(Chord Chord, string PatternId)>();

    // Only marks with at least one hit are passed on, as their expected marks, to chord grouping.
    var playedGraded = attempt.AllMarks
     .Where(m => m.NotesHit > 0)
     .Select(m => m.ExpectedMark)
     .ToArray();

    if (playedGraded.Length == 0)
      return result;

    List<ChordMarks> segments;
    // Any exception from grouping yields no played chords rather than failing the whole
    // attribution.
    try
    {
      segments = ScorePatternMatcher.GroupMarksByChord(scorePart, playedGraded);
    }
    catch
    {
      return result;
    }

    var blockTriadPatternId = BlockTriadPatternId();
    foreach (var segment in segments)
    {
      // A missing pattern id skips every segment, and segments without a chord are skipped.
      if (string.IsNullOrWhiteSpace(blockTriadPatternId) || segment.Chord == null)
        continue;

      result.Add((segment.Chord!, blockTriadPatternId));
    }

    return result;
  }

  public static string? BlockTriadPatternId()
  {
    // Picks the first common pattern with a major third, a fifth and exactly three semitone
    // intervals; returns null if no pattern matches.
    return PatternStub.CommonPatterns
     .Select(s => s.ToSkillPattern())
     .FirstOrDefault(s => s.ChordInterval
      == (MusicInterval.ThirdMajor | MusicInterval.Fifth)
      && s.SemitoneIntervals.Count == 3)
     ?.Id;
  }

  // UserSkillChord: heard chords for reading/aural, played chord shapes for played sessions.
  static async Task ApplyChordSkills(
   IZContext context,
   ScorePart scorePart,
   UserScoreSession session,
   GradedAttempt attempt,
   string userId,
   PracticeDomain domain,
   UserScoreHistory[] leaves
   )
  {
    var rawVals = new List<(Chord Chord, string PatternId)>();
    if (domain == PracticeDomain.Reading || domain == PracticeDomain.Aural)
    {
      rawVals.AddRange(ReadingChords(session, attempt));
    }
    else if (domain == PracticeDomain.Played)
    {
      rawVals.AddRange(PlayedChords(scorePart, attempt));
    }

    rawVals = rawVals.Take(MaxChordPatterns).ToList();
    if (rawVals.Count == 0)
      return;

    // Chord values and pattern ids filter the query separately, so loaded rows may pair them
    // differently; the exact pair is matched later.
    var vals = rawVals.Select(c => c.Chord.ToNumber()).Distinct().ToList();
    var patternIds = rawVals.Select(c => c.PatternId).Distinct().ToList();
    var songChords = await ZContexts.QueryFor<UserSkillChord>(context)
     .Filter(s => s.UserId.Equals(userId)
      && (int)s.InstrumentType == (int)scorePart.Instrument
      && (int)s.PracticeDomain == (int)domain
      && vals.Contains(s.ChordVal)
      && s.PatternId != null
      && patternIds.Contains(s.PatternId))
     .LoadDataModelsAsync();

    // The chord number and pattern id together form the key, so a chord heard five times updates
    // its row once.
    var seen = new HashSet<string>(StringComparer.Ordinal);
    foreach (var (chord, patternId) in rawVals)
    {
      var chordVal = chord.ToNumber();
      var unique = $"{chordVal}:{patternId}";
      if (!seen.Add(unique) || string.IsNullOrWhiteSpace(patternId))
        continue;

      var skill = songChords.FirstOrDefault(c => c.ChordVal == chord.ToNumber() && c.PatternId == patternId);
      if (skill == null)
      {
        skill = new()
        {
          Context = context,
          UserId = userId,
          InstrumentType = scorePart.Instrument,
          Chord = chord,
          PatternId = patternId,
          PracticeDomain = domain,
          PlayCount = 0,
          DecayedAt = ZEnv.Now
        };
        songChords.Add(skill);
        await context.Data.AddAsync(skill);
      }

      // Each distinct pair gets one play and all leaf histories, as with key rows.
      skill.PlayCount++;
      foreach (var h in leaves)
        skill.AddHistory(h);
    }
  }
}
