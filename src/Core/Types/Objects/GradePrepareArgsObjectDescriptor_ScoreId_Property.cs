/*
 * Describes GradePrepareArgs.ScoreId, a non-nullable string that is settable through the
 * descriptor and not flagged ignored, under the selection name scoreId.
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
	public partial class GradePrepareArgsObjectDescriptor_ScoreId_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_ScoreId_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.ScoreId),
				selectionName: "scoreId",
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
		/// Casts with as and throws NullReferenceException naming the runtime type when o is not a
		/// GradePrepareArgs; a null o throws from o.GetType().
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).ScoreId;
		}

		/// <summary>
		/// Assignment is routed through ZTypeDescriptor.RequireReference&lt;string&gt; with
		/// nameof(GradePrepareArgs.ScoreId) instead of a plain as-cast.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).ScoreId = ZTypeDescriptor.RequireReference<string>(
				val,
				nameof(GradePrepareArgs.ScoreId)
			);
		}
	}
}
