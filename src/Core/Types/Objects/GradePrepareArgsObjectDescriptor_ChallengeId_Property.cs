/*
 * Describes GradePrepareArgs.ChallengeId as a nullable, settable, inherited string under the
 * selection name challengeId.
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
	public partial class GradePrepareArgsObjectDescriptor_ChallengeId_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_ChallengeId_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.ChallengeId),
				selectionName: "challengeId",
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
			IsInherited = true;
		}


		/// <summary>
		/// Throws NullReferenceException for a null o or for an object that is not a
		/// GradePrepareArgs.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).ChallengeId;
		}

		/// <summary>
		/// Because of the as-cast, null or any non-string value stores null instead of throwing;
		/// for example, a boxed int 5 leaves ChallengeId null.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).ChallengeId = val as string;
		}
	}
}
