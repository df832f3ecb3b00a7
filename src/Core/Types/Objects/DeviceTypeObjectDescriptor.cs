/*
 * Describes IZ.Core.Auth.DeviceType to the IZ type system as a scalar named DeviceType, with no
 * property descriptors loaded.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
    public class DeviceTypeObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public DeviceTypeObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DeviceType", "DeviceType", typeof(IZ.Core.Auth.DeviceType), false, isScalar: true, typeCode: 0)
        {
        }
    }
}
