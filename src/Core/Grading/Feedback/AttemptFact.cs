/*
 * Holds one set of API-formatted values and has no behaviour of its own. Every string property
 * starts empty rather than null, so a freshly built instance carries no null strings.
 */
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

#nullable disable

namespace Veldetro.Core.Grading.Feedback
{
	/// <summary>
	/// Transient record of one effort on a practice atom.
	/// </summary>
	public class AttemptFact : TransientObject
	{
		[ApiFormat] public string Kind { get; set; } = "";
		[ApiFormat] public long MeasureIndex { get; set; }
		[ApiFormat] public long MeasureStop { get; set; }
		[ApiFormat] public long StaffIndex { get; set; }
		[ApiFormat] public string Hand { get; set; } = "";
		[ApiFormat] public string Notes { get; set; } = "";
		[ApiFormat] public string Intended { get; set; } = "";
		[ApiFormat] public double Seconds { get; set; }
		[ApiFormat] public int Count { get; set; }
		[ApiFormat] public double Cost { get; set; }
		[ApiFormat] public string Theory { get; set; } = "";

		/// <summary>
		/// Parameterless, so instances can be created directly and filled through setters; the base
		/// gets a null context.
		/// </summary>
		public AttemptFact() : base(null) { }
	}
}
