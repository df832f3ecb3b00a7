/*
 * Gives the type map a settable, non-nullable IZContext descriptor for GradePrepareArgs.Context
 * that is inherited and flagged ignored for input and output.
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
	public partial class GradePrepareArgsObjectDescriptor_Context_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_Context_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.Context),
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
		/// An argument mismatch surfaces as NullReferenceException whose message carries the
		/// runtime type; a null o fails earlier, in o.GetType().
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).Context;
		}

		/// <summary>
		/// Assignment goes through ZTypeDescriptor.RequireReference&lt;IZContext&gt; with the
		/// property name rather than an as-cast, unlike the nullable StageId and ChallengeId
		/// setters.
		/// </summary>
		public override void SetValue(object o, object? val)
		{
			(o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).Context = ZTypeDescriptor.RequireReference<IZContext>(
				val,
				nameof(GradePrepareArgs.Context)
			);
		}
	}
}
