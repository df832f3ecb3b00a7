/*
 * Registers PracticeDomain with the type map without loading any property descriptors; unlike the
 * other descriptors here, its fifth base argument is true.
 */
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects {
    public class PracticeDomainObjectDescriptor: ZObjectDescriptor {

        public PracticeDomainObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PracticeDomain", "PracticeDomain", typeof(PracticeDomain), false, true, 0) {
        }
    }
}
