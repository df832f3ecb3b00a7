/*
 * Describes the InstrumentCategory type, passing one name twice where other descriptors add a
 * separate Input name, and loads no properties.
 */
using IZ.Core.Api.Types;
using Veldetro.Core.Songs;
#nullable enable

namespace Veldetro.Core.Types.Objects
{
    public class InstrumentCategoryObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public InstrumentCategoryObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstrumentCategory", "InstrumentCategory", typeof(InstrumentCategory), false, true)
        {
        }
    }
}
