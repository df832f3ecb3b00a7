/*
 * Describes GradePrepareArgs.StageId as a nullable, settable string; unlike ChallengeId, it does
 * not set IsInherited.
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
	public partial class GradePrepareArgsObjectDescriptor_StageId_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_StageId_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.StageId),
				selectionName: "stageId",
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
		/// Throws NullReferenceException for null input or input that is not a GradePrepareArgs.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).StageId;
		}

		/// <summary>
		/// The as-cast stores null both for a null val and for any non-string value, such as a
		/// boxed int 3, so no exception is raised here.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).StageId = val as string;
		}
	}
}
