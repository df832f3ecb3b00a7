/*
 * Describes GradePrepareArgs.ExerciseKind as a settable, non-nullable ExerciseKind enum with no
 * ignore flags. Like ExerciseSeed and the three id descriptors, it does not set IsInherited.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Grading;
using Veldetro.Core.Songs;
namespace Veldetro.Core.Types.Objects
{
	public partial class GradePrepareArgsObjectDescriptor_ExerciseKind_Property
		: ZPropertyDescriptor
	{
		/// <summary>
		/// Here nameof(ExerciseKind) names the enum type rather than GradePrepareArgs.ExerciseKind,
		/// but both yield the same string, ExerciseKind.
		/// </summary>
		public GradePrepareArgsObjectDescriptor_ExerciseKind_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(ExerciseKind),
				selectionName: "exerciseKind",
				type: typeof(ExerciseKind),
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


		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).ExerciseKind;
		}

		/// <summary>
		/// A null val becomes ExerciseKind.None before unboxing. A value boxed as an unrelated
		/// type, such as a string, throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).ExerciseKind = (ExerciseKind)(
				val ?? ExerciseKind.None
			);
		}
	}
}
