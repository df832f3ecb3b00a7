/*
 * Exposes TransposeSpan.StaffIds, a List<ushort>, as a settable, inherited property.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class TransposeSpanObjectDescriptor_StaffIds_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_StaffIds_Property(IZTypeMap typeMap)
            : base(typeMap, "StaffIds", "staffIds",
                typeof(List<ushort>),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).StaffIds;
        /// <summary>
        /// The value and the name "StaffIds" go through
        /// ZTypeDescriptor.RequireReference&lt;List&lt;ushort&gt;&gt;. This is the same route as
        /// Granted and Discriminator, rather than a default fallback or an as-cast.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).StaffIds = ZTypeDescriptor.RequireReference<List<ushort>>(val, "StaffIds");
    }
}
