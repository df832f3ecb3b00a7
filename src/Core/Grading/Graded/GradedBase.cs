/*
 * Holds the grade shared by every graded node: a point total, and Score, Accuracy, Timing and
 * Dynamics on a bip scale where 10000 is a full mark. It also holds signed attack and release
 * offsets and the hit, expected and extra note counts. Subclasses supply children, played notes,
 * the score component and range rollup, and the Grading extension methods compute and roll up
 * these fields.
 */
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using MessagePack;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded
{
    public abstract class GradedBase : ModelId, IGradedObject
    {
        public abstract List<IGradedObject> GradedChildren { get; }
        internal abstract IScoreComponent ScoreComponent { get; }
        public abstract List<PlayedNote> PlayedNotes { get; }
        public abstract void RollupRange(IScoreTimeRange timeRange = null);
        [ApiDocs("Absolute number of points earned (unbounded)")]
        [Observable]
        public ulong Points { get; set; }
        /// <summary>
        /// Note that this is a 0-10,1000 representing 0.0000-1.0000 percentage
        /// </summary>
        [ApiDocs("0-1 rollup what is OVERALL score (Accuracy + Timing + Dynamics)?")]
        [Observable]
        public short Score { get; set; }
        [ApiDocs("0-1 % represents notes hit (easiest score)")]
        [Observable]
        public short Accuracy { get; set; }
        [ApiDocs("0-1 % both attack and release (medium score)")]
        [Observable]
        public short Timing { get; set; }
        [ApiDocs("0-1 % volume and more advanced technique (advanced score)")]
        [Observable]
        public short Dynamics { get; set; }
        /// <summary>
        /// Signed offset between the expected and the played attack; GradedNote stores expected
        /// minus played start time, so a positive value means the note started early.
        /// </summary>
        [Observable]
        public decimal TimingAttack { get; set; }
        [Observable]
        public decimal TimingRelease { get; set; }

        [Observable]
        public uint NotesHit { get; set; }
        [Observable]
        public uint NoteCount { get; set; }
        [Observable]
        public uint NotesExtra { get; set; } // notes not in the song


        [JsonIgnore][NotMapped]
        public virtual uint NotesMissed => NoteCount > NotesHit ? NoteCount - NotesHit : 0;
        [JsonIgnore][NotMapped]
        public GradingOptions Options { get; set; }

        public override string ToString() => $"{this.GetType().Name} {this.Id} {ScoreComponent} "+
                                             $"P={Points} S={Score.BipPct()} A={Accuracy.BipPct()} "+
                                             $"T={Timing.BipPct()} ({TimingAttack}/{TimingRelease}) D={Dynamics.BipPct()} "+
                                             $"E={NotesExtra} CNT={NoteCount} HIT={NotesHit} CHLD={GradedChildren.Count}";

        /// <summary>
        /// GradedNote builds its own id here from its mark and the expected note's Id, so note ids
        /// extend the mark's Id.
        /// </summary>
        public string GetChildId(string childId) => CreateChildId(Id, childId);

        public GradedBase(IZContext context = null, GradingOptions opts = null, string id = null) : 
            base(context, id)
        {
            // With null opts, Options stays unset; GradedNote's internal constructor then reads
            // Options.BeatRange through Clear, so that path needs non-null opts.
            if(opts != null) Options = opts;
        }

    }
}
