using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded
{
	/// <summary>
	/// Base for graded objects that are not stored themselves; the grade fields are observable so
	/// bound views update as rollups write them.
	/// </summary>
	public abstract class GradedTransient : TransientObject, IGradedObject
	{
		protected GradedTransient(IZContext context, GradingOptions opts) : base(context)
		{
			// Options is get-only, so the constructor is the only place it can be set.
			Options = opts;
		}

		/// <summary>
		/// [T] list of notes played on this graded object
		/// </summary>
		public abstract List<PlayedNote> PlayedNotes { get; }

		/// <summary>
		/// records the sum of points earned in mark
		/// </summary>
		[Observable]
		public ulong Points { get; set; }
		
		/// <summary>
		/// [GRADE] from 0% to 100%, grade assigned for **this* graded object
		/// </summary>
		[Observable]
		public short Score { get; set; }
		
		/// <summary>
		/// [GRADE] from 0% to 100%, grade assigned for **this* graded object
		/// </summary>
		[Observable]
		public short Accuracy { get; set; }

		/// <summary>
		/// [GRADE] from 0% to 100%, grade assigned for **this* graded object
		/// </summary>
		[Observable]
		public short Timing { get; set; }

		/// <summary>
		/// [GRADE] from 0% to 100%, grade assigned for **this* graded object
		/// </summary>
		[Observable]
		public short Dynamics { get; set; }

		/// <summary>
		/// [GRADE] distance in seconds that our note attach was off-beat
		/// </summary>
		[Observable]
		public decimal TimingAttack { get; set; }
		
		/// <summary>
		/// [GRADE] distance in seconds that our note release was off-beat
		/// </summary>
		[Observable]
		public decimal TimingRelease { get; set; }

		/// <summary>
		/// [GRADE] count of correctly played notes
		/// </summary>
		[Observable]
		public uint NotesHit { get; set; }
		
		/// <summary>
		/// [GRADE] defines the number of expected notes in this mark
		/// </summary>
		[Observable]
		public uint NoteCount { get; set; }

		/// <summary>
		/// [GRADE] measures the number of extra notes found in staff
		/// </summary>
		[Observable]
		public uint NotesExtra { get; set; }
		
		/// <summary>
		/// [T] count of minutes spent playing
		/// </summary>
		public double Minutes { get; set; }
		
		/// <summary>
		/// [REF] if directed script had a range and focus
		/// </summary>
		public GradingOptions Options { get; }
		
		/// <summary>
		/// [T] list of all children (typically child type)
		/// </summary>
		public virtual List<IGradedObject> GradedChildren => new List<IGradedObject>();
		
		// rollup method
		public abstract void RollupRange(IScoreTimeRange timeRange = null);

		/// <summary>
		/// text output if you're lazy
		/// </summary>
		public override string ToString() => $"{GetType().Name} P={Points} S={Score.BipPct()} A={Accuracy.BipPct()} T={Timing.BipPct()} D={Dynamics.BipPct()} E={NotesExtra} CNT={NoteCount} HIT={NotesHit}";
	}
}
