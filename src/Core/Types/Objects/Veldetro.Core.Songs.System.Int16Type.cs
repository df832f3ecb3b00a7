/*
 * Describes System.Int16 to the type map under the name "Int16", with no properties registered.
 */
namespace Veldetro.Core.Types.Objects
{
    public class Int16ObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public Int16ObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Int16", "Int16", typeof(System.Int16), false, true, (byte) 0)
        {
        }
    }
}
