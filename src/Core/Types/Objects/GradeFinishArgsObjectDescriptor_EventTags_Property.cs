/*
 * Exposes GradeFinishArgs.EventTags, a non-nullable Dictionary<string, object>, to the type map as
 * an inherited property ignored for input and output. It is read through GetValue only, because
 * IsSettable stays unset and there is no SetValue override.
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
	public partial class GradeFinishArgsObjectDescriptor_EventTags_Property
		: ZPropertyDescriptor
	{
		public GradeFinishArgsObjectDescriptor_EventTags_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradeFinishArgs.EventTags),
				selectionName: "eventTags",
				type: typeof(Dictionary<string, object>),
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
			IsInherited = true;
		}


		/// <summary>
		/// An object of another type, or null, ends in NullReferenceException rather than an
		/// InvalidCastException.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).EventTags;
		}
	}
}
