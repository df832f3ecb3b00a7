/*
 * Describes the C# decimal type to the IZ type system as a scalar named Decimal, loading no
 * property descriptors.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
    public class DecimalObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public DecimalObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Decimal", "Decimal", typeof(decimal), false, isScalar: true, typeCode: 0)
        {
        }
    }
}
