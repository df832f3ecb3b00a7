/*
 * Describes float to the Z type map under the name "Single" in both name slots, with no property
 * descriptors.
 */
namespace Veldetro.Core.Types.Objects
{
    public class SingleObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public SingleObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Single", "Single", typeof(float), false, true, (byte)0) {}
        
    }

}
