using System.Collections.Generic;
using System.Runtime.CompilerServices;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using MessagePack;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Recording;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded
{
    /// <summary>
    /// Helper object, not persisted. Contains a structure of graded objects that contain played notes that matched expected notes.
    /// This structure is constructed at note event time; it represents the grading of music.
    /// </summary>
    public interface IGradedObject
    {


        /// <summary>
        /// Absolute number of points earned (unbounded).  At higher skill levels, it will be higher.
        /// </summary>
        [ApiDocs("Absolute number of points earned (unbounded); at higher skill levels, it will be higher")]
        ulong Points { get; set; }

        /// <summary>
        /// Note that this is a 0-10,1000 representing 0.0000-1.0000 percentage
        /// </summary>
        [ApiDocs("0-1 rollup what is OVERALL score (Accuracy + Timing + Dynamics); unlike points, this is normal between skill levels")]
        short Score { get; set; }

        /// <summary>
        /// Scores here are in basis points, where 10000 means 100%.
        /// </summary>
        [ApiDocs("0-1 % represents notes hit (easiest score)")]
        short Accuracy { get; set; }
        [ApiDocs("0-1 % both attack and release (medium score)")]

        short Timing { get; set; }
        [ApiDocs("0-1 % volume and more advanced technique (advanced score)")]
        short Dynamics { get; set; }
        decimal TimingAttack { get; set; }
        decimal TimingRelease { get;set; }
        uint NotesHit { get; set; }
        uint NoteCount { get; set; }
        uint NotesExtra { get; set; }

        GradingOptions Options { get;}

        List<PlayedNote> PlayedNotes { get; }
        /// <summary>
        /// Return child notes (notes, and for grading marks and boxes) objects that hold them. 
        /// </summary>
        List<IGradedObject> GradedChildren { get; }
        /// <summary>
        /// rollup the range specified for this object and all children
        /// </summary>
        /// <param name="timeRange"></param>
        void RollupRange(IScoreTimeRange timeRange = null);

        /// <summary>
        /// Score these children and set the fields properly
        /// </summary>
        public void RollupChildren(IScoreTimeRange timeRange = null)
        {
            // Children are rolled up first, so this object's rollup sees their final values.
            foreach(IGradedObject m in GradedChildren) m.RollupRange(timeRange);
            this.RollupGrade(this.Options);
        }
    }
}
