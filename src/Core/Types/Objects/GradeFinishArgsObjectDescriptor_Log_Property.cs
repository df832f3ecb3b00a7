/*
 * Registers GradeFinishArgs.Log, typed as IZLogger, with the type map as a non-nullable, inherited
 * property ignored for input and output, and readable only through this descriptor.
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
	public partial class GradeFinishArgsObjectDescriptor_Log_Property
		: ZPropertyDescriptor
	{
		public GradeFinishArgsObjectDescriptor_Log_Property(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: nameof(GradeFinishArgs.Log),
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
		/// The as-cast plus throw expression yields NullReferenceException with the runtime type
		/// name for any argument that is not a GradeFinishArgs.
		/// </summary>
		public override object? GetValue(object o)
		{
			return (o as GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).Log;
		}
	}
}
