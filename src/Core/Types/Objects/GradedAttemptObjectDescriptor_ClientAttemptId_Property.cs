/*
 * Describes GradedAttempt.ClientAttemptId to the type map as a nullable, settable string under the
 * selection name clientAttemptId, with no ignore flags.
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
	public partial class GradedAttemptObjectDescriptor_ClientAttemptId_Property
		: ZPropertyDescriptor
	{
		public GradedAttemptObjectDescriptor_ClientAttemptId_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradedAttempt.ClientAttemptId),
				selectionName: "clientAttemptId",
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
		/// Throws NullReferenceException naming the runtime type when o is not a GradedAttempt; a
		/// null o fails in o.GetType().
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ClientAttemptId;
		}

		/// <summary>
		/// A non-string val, such as a boxed long, stores null because of the as-cast, and a null
		/// val does the same.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ClientAttemptId = val as string;
		}
	}
}
