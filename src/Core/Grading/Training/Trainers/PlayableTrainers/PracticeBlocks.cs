/*
 * Splits a score part's chunks into practice blocks, and grades each block once at a single target
 * skill level. It also keeps a signed weight for each block. The static factories pick one target
 * level from the first chunk or a requested level, capped and snapped to the allowed levels. They
 * then walk the chunks in order, starting a new block whenever a chunk's current skill is above
 * the target. A block's beat span and grading range come from its chunks, or from a whole segment
 * when it was built from one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Serilog.Events;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Training.SkillMaps;
using Veldetro.Core.Grading.Training.Trainers.Weights;
using Veldetro.Core.Skills;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Grading.Training.Trainers.PlayableTrainers
{
	/// Specifically for blocks of practice songs
	public class PracticeBlocks : TransientObject, IBeatSpan, IAmWeighted, IPlayableTrainer
	{
		public GradePrepareOpts GradeOpts { get; private set; }
		public long BeatNumber
		{
			get
			{
				// A block with no chunks falls back to its solo segment, and with neither, beat
				// queries throw.
				if (!Chunks.Any()) return _soloSegment?.BeatNumber ?? throw new SystemException("No chunks and no segment");
				return Chunks.First().Chunk.BeatNumber;
			}
		}

		public long BeatDuration
		{
			get
			{
				if (!Chunks.Any()) return _soloSegment?.BeatDuration ?? throw new SystemException("No chunks and no segment");
				// Adds up each chunk's own duration rather than measuring from the first start to
				// the last end.
				return Chunks.Sum(c => c.Chunk.BeatDuration);
			}
		}

		private ScorePartSkillMap _skillMap;
		/// <summary>
		/// Built on first access and then reused.
		/// </summary>
		public ScorePartSkillMap SkillMap => _skillMap ?? (_skillMap = ((IPlayableTrainer) this).CreateSkillMap());
		private ScoreSegment _soloSegment;
		
		public override string ToString() => $"<WS={Weight} T={Target} {SongBeatSpans.GetBeatRange(this)}>";

		[Observable] public double Weight { get; set; }
		public double TotalWeight => Chunks.Any() ? Chunks.Sum(c => c.Weight) : 0;
		[Observable] public SkillLevel Target { get; }
		public IUserTrainingState UserState { get; }
		public ScorePart ScorePart { get; }
		public KeySignature WarmUpKey => null;
		public double Minutes { get;  private set; }

		public PracticeBlocks CloneForLevel(SkillLevel lvl)
		{
			// The clone keeps the score part, state and options but takes the new level. Its
			// chunks are re-added through WithChunk, so Weight is recomputed against the new
			// target.
			var pb = new PracticeBlocks(ScorePart, UserState, lvl, GradeOpts);
			if (_soloSegment != null)
			{
				pb.WithSoloSegment(_soloSegment);
			}
			else
			{
				pb.WithChunk(Chunks.ToArray());
			}
			return pb;
		}
		public List<WeightedChunk> Chunks { get; } = new List<WeightedChunk>();

		public PracticeBlocks(ScorePart sp, IUserTrainingState state, SkillLevel target, GradePrepareOpts lessonChallengeId) : base(null)
		{
			ScorePart = sp;
			UserState = state;
			Target = target;
			GradeOpts = lessonChallengeId;
		}

		private PracticeBlocks WithSoloSegment(ScoreSegment seg)
		{
			WithChunk(seg.Chunks.Select(c => new WeightedChunk(c, UserState)).ToArray());
			_soloSegment = seg;
			return this;
		}
		
		public PracticeBlocks WithChunk(params WeightedChunk[] cs)
		{
			foreach (var c in cs)
			{
				// A melody-intro block holds a single chunk, so adding a second one throws.
				if (Chunks.Any() && Target == SkillLevel.MelodyIntro) throw new SystemException("Can't create melody intro with extra chunks");
				Chunks.Add(c);
				// Chunks at or above the target lower the weight, and weaker chunks raise it. A
				// chunk with no skill data counts as MelodyIntro. E.g. a weight-2 chunk below
				// target and a weight-3 chunk at target give Weight -1, while TotalWeight is 5.
				if ((c.Skill?.Skill ?? SkillLevel.MelodyIntro) >= Target) Weight -= c.Weight;
				else Weight += c.Weight;
			}
			return this;
		}

		private int _seq = -1;

		public Task<GradingOptions> GetNextGradingOptions(GradedAttempt completedAttempt)
		{
			// _seq starts at -1, so only the first call yields options and each later call returns
			// null. Repeats come only from GetRetryGradingOptions.
			_seq++;
			return Task.FromResult(_seq == 0 ? GetBaseOptions() : null);
		}

		private GradingOptions GetBaseOptions(SkillLevel? skill = default)
		{
			skill ??= Target;
			// A single chunk is graded directly and a segment block as its whole segment. Anything
			// else is graded as the score part limited to the block's beat range.
			if (Chunks.Count == 1)
			{
				return GradingOptions.ForPlayable(Chunks.First().Chunk)
					.WithSkillLevel(skill.Value);
			}
			if (_soloSegment != null)
			{
				return GradingOptions.ForPlayable(_soloSegment)
					.WithSkillLevel(skill.Value);
			}
			return ScorePart.ToGradingOptions()
				.WithBeatRange(SongBeatSpans.GetBeatRange(this))
				.WithSkillLevel(skill.Value);
		}

		public Task<GradingOptions> GetRetryGradingOptions(GradedAttempt completedAttempt)
		{
			Minutes += completedAttempt.Minutes;
			return Task.FromResult(completedAttempt.GetDefaultRetryOptions());
		}
				
		private static SkillLevel SelectTargetLevel(SkillLevel desiredLevel, SkillLevel capLevel, SkillLevel[] allowedLevels)
		{
			// The cap wins first. Otherwise the result is the first allowed level at or above the
			// desired one in array order, or the last allowed level when all are lower. E.g.
			// allowed {L1, L3, L5} with desired L2 gives L3, and desired L6 gives L5.
			if (desiredLevel > capLevel) return capLevel;
			foreach (var al in allowedLevels)
			{
				if (al >= desiredLevel) return al;
			}
			return allowedLevels.Last();
		}


		private static PracticeBlocks CreateForLastChunk(ScorePart sp, IUserTrainingState state, SkillLevel playLevel, GradePrepareOpts opts, WeightedChunk lastChunk)
		{	
			var block = new PracticeBlocks(sp, state, playLevel, opts);
			if (lastChunk != null) block.WithChunk(lastChunk);
			return block;
		}

		private static List<PracticeBlocks> GetChunkGroups(ScorePart sp, IUserTrainingState state, SkillLevel? pl, SkillLevel? cap, GradePrepareOpts opts, params WeightedChunk[] chunks)
		{
			if (!chunks.Any())
			{
				// With no chunks given, every chunk of every segment is used, in segment order.
				chunks = sp.Segments
					.SelectMany(s => s.Chunks)
					.Select(c => new WeightedChunk(c, state))
					.ToArray();
			}

			var cl = chunks.ToList();
			var cSkill = cl.First().CurrentSkillLevel;
			var capLevel = cap ?? SkillLevel.NumLevels;
			var allowedLevels = sp.AllowedLevels;
			var targetSkill = SelectTargetLevel(pl ?? cSkill, capLevel, allowedLevels);
			var isMelody = targetSkill == SkillLevel.MelodyIntro;

			var block = new PracticeBlocks(sp, state, targetSkill, opts);
			var blocks = new List<PracticeBlocks> {block};
			if (!cl.Any()) return blocks;

			// The lowest and highest play counts across all chunks (missing skill data counts as
			// zero) are passed to each chunk's scaling, so weights are relative to this set.
			var minSkill = cl.Min(c => c.Skill?.PlayCount ?? 0);
			var maxSkill = cl.Max(c => c.Skill?.PlayCount ?? 0);
			for(var i = 0; i < cl.Count; i++)
			{
				var chunk = cl[i];
				// Each melody-intro chunk gets its own block: the chunk is added, then a fresh
				// empty block is opened for the next one.
				if (isMelody)
				{
					block.WithChunk(chunk.ScaledToPlayCounts(minSkill, maxSkill));
					blocks.Add(block = CreateForLastChunk(sp, state, targetSkill, opts, null));
				}
				else if (chunk.CurrentSkillLevel > targetSkill)
				{
					// A chunk above the target starts a new block holding it. At levels that pad
					// intro and outro, it is also appended to the non-empty previous block, so it
					// appears in both.
					if (targetSkill.ShouldPadIntroOutro() && block.Chunks.Any()) block.WithChunk(chunk.ScaledToPlayCounts(minSkill, maxSkill));
					blocks.Add(block = CreateForLastChunk(sp, state, targetSkill, opts, chunk.ScaledToPlayCounts(minSkill, maxSkill)));
				}
				else
				{
					block.WithChunk(chunk.ScaledToPlayCounts(minSkill, maxSkill));
				}
			}
			// The leading block and the trailing melody block can stay empty, so empty blocks are
			// dropped here.
			return blocks.Where(pb => pb.Chunks.Any()).ToList();
		}

		public static List<PracticeBlocks> AtOrBelowSkillLevel(ScorePart scorePart, IUserTrainingState state, SkillLevel minLevel, GradePrepareOpts opts)
		{
			return GetChunkGroups(scorePart, state, minLevel, null, opts).ToList();
		}

		public static List<PracticeBlocks> GroupAllChunks(ScorePart scorePart, IUserTrainingState state, SkillLevel capLevel, GradePrepareOpts opts, params WeightedChunk[] chunks)
		{
			return GetChunkGroups(scorePart, state, null, capLevel, opts, chunks).ToList();
		}
	}
}
