/*
 * Describes GradedAttempt.ExpectedScorePartScore as a non-nullable, settable Score object. It is
 * the only one of the four ExpectedScorePart descriptors with neither ignore flag set.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores;
namespace Veldetro.Core.Types.Objects
{
	public partial class GradedAttemptObjectDescriptor_ExpectedScorePartScore_Property
		: ZPropertyDescriptor
	{
		public GradedAttemptObjectDescriptor_ExpectedScorePartScore_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradedAttempt.ExpectedScorePartScore),
				selectionName: "expectedScorePartScore",
				type: typeof(Score),
				defaultValue: null,
				selectionSets: new HashSet<string>
				{
				},
				authorize: null,
				isNullable: false
			)
		{
			IsSettable = true;
		}


		/// <summary>
		/// Returns the Score read from the property, throwing NullReferenceException when o is null
		/// or not a GradedAttempt.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ExpectedScorePartScore;
		}

		/// <summary>
		/// The value goes through ZTypeDescriptor.RequireReference&lt;Score&gt; with the property
		/// name, typed to Score rather than string.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ExpectedScorePartScore = ZTypeDescriptor.RequireReference<Score>(
				val,
				nameof(GradedAttempt.ExpectedScorePartScore)
			);
		}
	}
}
