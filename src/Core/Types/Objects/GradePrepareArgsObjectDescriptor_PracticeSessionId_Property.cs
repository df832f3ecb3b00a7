/*
 * Describes GradePrepareArgs.PracticeSessionId as a settable, non-nullable string with no ignore
 * flags, under the selection name practiceSessionId.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Grading;
namespace Veldetro.Core.Types.Objects
{
	public partial class GradePrepareArgsObjectDescriptor_PracticeSessionId_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_PracticeSessionId_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.PracticeSessionId),
				selectionName: "practiceSessionId",
				type: typeof(string),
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
		/// A mismatched or null argument throws NullReferenceException, from the cast or from
		/// o.GetType().
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).PracticeSessionId;
		}

		/// <summary>
		/// The nullable StageId and ChallengeId setters store null for a non-string value. This one
		/// instead passes val and the property name to
		/// ZTypeDescriptor.RequireReference&lt;string&gt; and assigns what it returns.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).PracticeSessionId = ZTypeDescriptor.RequireReference<string>(
				val,
				nameof(GradePrepareArgs.PracticeSessionId)
			);
		}
	}
}
