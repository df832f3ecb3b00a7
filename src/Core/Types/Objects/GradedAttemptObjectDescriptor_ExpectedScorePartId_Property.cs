/*
 * Describes GradedAttempt.ExpectedScorePartId as a non-nullable, settable string flagged ignored
 * for input only, leaving the output flag unset.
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
	public partial class GradedAttemptObjectDescriptor_ExpectedScorePartId_Property
		: ZPropertyDescriptor
	{
		public GradedAttemptObjectDescriptor_ExpectedScorePartId_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradedAttempt.ExpectedScorePartId),
				selectionName: "expectedScorePartId",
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
		/// The as-cast with a throw expression reports a type mismatch as NullReferenceException
		/// carrying the runtime type name.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ExpectedScorePartId;
		}

		/// <summary>
		/// Assignment passes through ZTypeDescriptor.RequireReference&lt;string&gt; with the
		/// property name, unlike the nullable ClientAttemptId setter, which uses an as-cast.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ExpectedScorePartId = ZTypeDescriptor.RequireReference<string>(
				val,
				nameof(GradedAttempt.ExpectedScorePartId)
			);
		}
	}
}
