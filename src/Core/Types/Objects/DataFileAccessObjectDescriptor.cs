/*
 * Registers DataFileAccess with the type system, using the same name for both name arguments and
 * passing true and 0; its constructor loads no properties or methods itself.
 */
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Veldetro.Core;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
    public class DataFileAccessObjectDescriptor : ZObjectDescriptor
    {
        public DataFileAccessObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "DataFileAccess", "DataFileAccess", typeof(DataFileAccess), default, true, 0)
        {
        }
    }
}
