/*
 * Describes System.DateTime to the IZ type system as a scalar named DateTime, with no property
 * descriptors loaded.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
    public class DateTimeObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public DateTimeObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DateTime", "DateTime", typeof(System.DateTime), false, isScalar: true, typeCode: 0)
        {
        }
    }
}
