/*
 * Describes GradePrepareArgs.ExerciseSeed as a settable, non-nullable int whose default value is
 * 0.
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
	public partial class GradePrepareArgsObjectDescriptor_ExerciseSeed_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_ExerciseSeed_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.ExerciseSeed),
				selectionName: "exerciseSeed",
				type: typeof(int),
				defaultValue: 0,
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
		/// The getter returns the int boxed as object.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).ExerciseSeed;
		}

		/// <summary>
		/// Null is replaced by a boxed 0 before unboxing, so null stores 0. Unboxing needs a boxed
		/// int: a boxed 7 stores 7, but a boxed long 7L throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).ExerciseSeed = (int)(
				val ?? 0
			);
		}
	}
}
