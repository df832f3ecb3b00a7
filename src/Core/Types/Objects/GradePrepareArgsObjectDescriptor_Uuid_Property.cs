/*
 * Registers GradePrepareArgs.Uuid as a non-nullable string that is inherited and flagged ignored
 * for input and output. It is only readable here, with neither IsSettable nor a SetValue override.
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
	public partial class GradePrepareArgsObjectDescriptor_Uuid_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_Uuid_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.Uuid),
				selectionName: "uuid",
				type: typeof(string),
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
		/// Any argument that is not a GradePrepareArgs, including null, ends in
		/// NullReferenceException.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).Uuid;
		}
	}
}
