/*
 * Exposes Measure.PracticeScorePart, a ScorePart, to the IZ type map for reading only. It is
 * ignored on input and output, and no setter is overridden, unlike the related StaffScorePart
 * entry.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_PracticeScorePart_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_PracticeScorePart_Property</c> class.</summary>
		public MeasureObjectDescriptor_PracticeScorePart_Property(IZTypeMap typeMap) : 
				base(typeMap, "PracticeScorePart", "practiceScorePart", typeof(ScorePart), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Returns the ScorePart reference, or throws NullReferenceException naming the type
			// for a target that is not a Measure.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).PracticeScorePart;
		}
	}
}
