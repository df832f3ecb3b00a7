/*
 * Describes InstrumentType to the type map, using the same name twice and loading no property
 * descriptors.
 */
namespace Veldetro.Core.Types.Objects
{
    public class InstrumentTypeObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public InstrumentTypeObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstrumentType", "InstrumentType", typeof(Veldetro.Core.Songs.InstrumentType), false, true, (byte) 0)
        {
        }
    }
}
