/*
 * Describes GradedAttempt.ExpectedScorePartScoreId with the same flags as ExpectedScorePartId: a
 * non-nullable, settable string ignored for input but not for output.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Grading.Graded;
namespace Veldetro.Core.Types.Objects
{
	public partial class GradedAttemptObjectDescriptor_ExpectedScorePartScoreId_Property
		: ZPropertyDescriptor
	{
		public GradedAttemptObjectDescriptor_ExpectedScorePartScoreId_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradedAttempt.ExpectedScorePartScoreId),
				selectionName: "expectedScorePartScoreId",
				type: typeof(string),
				defaultValue: null,
				selectionSets: new HashSet<string>
				{
				},
				authorize: null,
				isNullable: false
			)
		{
			IsInputIgnored = true;
			IsSettable = true;
		}


		/// <summary>
		/// A null o or an object of another type throws NullReferenceException; for a null o, the
		/// exception comes from o.GetType() inside the throw expression.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ExpectedScorePartScoreId;
		}

		/// <summary>
		/// Routes the value, together with nameof(GradedAttempt.ExpectedScorePartScoreId), through
		/// ZTypeDescriptor.RequireReference&lt;string&gt; before storing it.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ExpectedScorePartScoreId = ZTypeDescriptor.RequireReference<string>(
				val,
				nameof(GradedAttempt.ExpectedScorePartScoreId)
			);
		}
	}
}
