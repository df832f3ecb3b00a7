/*
 * Describes System.Int32 to the type map under the name "Int32", with no properties registered.
 */
namespace Veldetro.Core.Types.Objects
{
    public class Int32ObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public Int32ObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Int32", "Int32", typeof(System.Int32), false, true, (byte) 0)
        {
        }
    }
}
