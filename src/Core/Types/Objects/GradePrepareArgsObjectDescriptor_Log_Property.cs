/*
 * Registers GradePrepareArgs.Log as a non-nullable IZLogger that is inherited and ignored for
 * input and output. It is read-only here, with no SetValue override and no IsSettable flag.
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
	public partial class GradePrepareArgsObjectDescriptor_Log_Property
		: ZPropertyDescriptor
	{
		public GradePrepareArgsObjectDescriptor_Log_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradePrepareArgs.Log),
				selectionName: "log",
				type: typeof(IZLogger),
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
		/// Throws NullReferenceException when o is null or is not a GradePrepareArgs.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradePrepareArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradePrepareArgs")).Log;
		}
	}
}
