/*
 * Describes GradedAttempt.PayloadDigest to the type map as a nullable, settable string with no
 * ignore flags, under the selection name payloadDigest.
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
	public partial class GradedAttemptObjectDescriptor_PayloadDigest_Property
		: ZPropertyDescriptor
	{
		public GradedAttemptObjectDescriptor_PayloadDigest_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradedAttempt.PayloadDigest),
				selectionName: "payloadDigest",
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
		/// Throws NullReferenceException when o is null or is not a GradedAttempt.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).PayloadDigest;
		}

		/// <summary>
		/// Null and any non-string value both store null through the as-cast, while a string
		/// reference is assigned as given.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).PayloadDigest = val as string;
		}
	}
}
