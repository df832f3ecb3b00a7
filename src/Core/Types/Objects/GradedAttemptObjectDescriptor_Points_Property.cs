/*
 * Describes GradedAttempt.Points as a settable, non-nullable ulong with default value 0ul and the
 * IsObservable flag set.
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
	public partial class GradedAttemptObjectDescriptor_Points_Property
		: ZPropertyDescriptor
	{
		public GradedAttemptObjectDescriptor_Points_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradedAttempt.Points),
				selectionName: "points",
				type: typeof(ulong),
				defaultValue: 0ul,
				selectionSets: new HashSet<string>
				{
				},
				authorize: null,
				isNullable: false
			)
		{
			IsSettable = true;
			IsObservable = true;
		}


		/// <summary>
		/// The getter returns the ulong boxed as object.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).Points;
		}

		/// <summary>
		/// Null is replaced by a boxed 0ul before unboxing. Unboxing requires an exact ulong, so a
		/// boxed 5ul stores 5, but a boxed int 5 throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).Points = (ulong)(
				val ?? 0ul
			);
		}
	}
}
