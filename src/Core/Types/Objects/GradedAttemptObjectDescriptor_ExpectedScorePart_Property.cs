/*
 * Describes GradedAttempt.ExpectedScorePart as a non-nullable ScorePart that is settable yet
 * flagged ignored for both input and output. Unlike the Context descriptors, it does not set
 * IsInherited.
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
	public partial class GradedAttemptObjectDescriptor_ExpectedScorePart_Property
		: ZPropertyDescriptor
	{
		public GradedAttemptObjectDescriptor_ExpectedScorePart_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradedAttempt.ExpectedScorePart),
				selectionName: "expectedScorePart",
				type: typeof(ScorePart),
				defaultValue: null,
				selectionSets: new HashSet<string>
				{
				},
				authorize: null,
				isNullable: false
			)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
		}


		/// <summary>
		/// A type mismatch surfaces as NullReferenceException carrying the runtime type name, and a
		/// null o throws from o.GetType().
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ExpectedScorePart;
		}

		/// <summary>
		/// Passes val and the property name to ZTypeDescriptor.RequireReference&lt;ScorePart&gt;
		/// and assigns the result.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ExpectedScorePart = ZTypeDescriptor.RequireReference<ScorePart>(
				val,
				nameof(GradedAttempt.ExpectedScorePart)
			);
		}
	}
}
