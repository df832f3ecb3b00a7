/*
 * Describes GradedAttempt.UserScoreSessionId as a nullable, settable string under the selection
 * name userScoreSessionId, with no ignore or inheritance flags.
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
	public partial class GradedAttemptObjectDescriptor_UserScoreSessionId_Property
		: ZPropertyDescriptor
	{
		public GradedAttemptObjectDescriptor_UserScoreSessionId_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradedAttempt.UserScoreSessionId),
				selectionName: "userScoreSessionId",
				type: typeof(string),
				defaultValue: null,
				selectionSets: new HashSet<string>
				{
				},
				authorize: null,
				isNullable: true
			)
		{
			IsSettable = true;
		}


		/// <summary>
		/// An argument that is not a GradedAttempt throws NullReferenceException naming its type; a
		/// null one throws from o.GetType().
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).UserScoreSessionId;
		}

		/// <summary>
		/// The as-cast stores null for a null val and also for a non-string value, such as a boxed
		/// int, instead of throwing.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).UserScoreSessionId = val as string;
		}
	}
}
