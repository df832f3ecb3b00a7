/*
 * Describes the DeviceCategory type from Veldetro.Core.Users.Instruments to the IZ type system as
 * a scalar named DeviceCategory, with no properties loaded.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
    public class DeviceCategoryObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public DeviceCategoryObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DeviceCategory", "DeviceCategory", typeof(Veldetro.Core.Users.Instruments.DeviceCategory), false, isScalar: true, typeCode: 0)
        {
        }
    }
}
