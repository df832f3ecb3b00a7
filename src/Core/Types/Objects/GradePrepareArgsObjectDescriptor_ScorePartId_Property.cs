/*
 * Describes GradePrepareArgs.ScorePartId to the type map with the same shape as ScoreId: a
 * settable, non-nullable string without ignore flags or IsInherited.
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
	public partial class GradePrepareArgsObjectDescriptor_ScorePartId_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_ScorePartId_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.ScorePartId),
				selectionName: "scorePartId",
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
		/// A null o fails in o.GetType() inside the throw expression, which still yields
		/// NullReferenceException, as does an object of another type.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).ScorePartId;
		}

		/// <summary>
		/// The new value is passed, together with the property name, through
		/// ZTypeDescriptor.RequireReference&lt;string&gt;, and the result is stored.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).ScorePartId = ZTypeDescriptor.RequireReference<string>(
				val,
				nameof(GradePrepareArgs.ScorePartId)
			);
		}
	}
}
