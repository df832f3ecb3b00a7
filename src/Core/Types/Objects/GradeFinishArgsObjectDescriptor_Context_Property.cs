/*
 * Describes the GradeFinishArgs.Context property to the type map as a non-nullable IZContext with
 * both ignore flags set, readable through GetValue and assignable through SetValue.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Grading;
namespace Veldetro.Core.Types.Objects
{
	public partial class GradeFinishArgsObjectDescriptor_Context_Property
		: ZPropertyDescriptor
	{
		public GradeFinishArgsObjectDescriptor_Context_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradeFinishArgs.Context),
				selectionName: "context",
				type: typeof(IZContext),
				defaultValue: null,
				selectionSets: new HashSet<string>
				{
				},
				authorize: null,
				isNullable: false
			)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}


		/// <summary>
		/// A null o throws NullReferenceException from o.GetType() inside the throw expression; any
		/// object that is not a GradeFinishArgs throws with its runtime type in the message.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).Context;
		}

		/// <summary>
		/// The value passes through ZTypeDescriptor.RequireReference with the property name before
		/// it is assigned.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).Context = ZTypeDescriptor.RequireReference<IZContext>(
				val,
				nameof(GradeFinishArgs.Context)
			);
		}
	}
}
