/*
 * Registers the License type with the type map as an object descriptor that loads no properties or
 * methods and passes true as its second flag.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    public class LicenseObjectDescriptor : ZObjectDescriptor
    {
        public LicenseObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "License", "License", typeof(Veldetro.Core.Songs.License), false, true, 0)
        {
        }
    }
}
