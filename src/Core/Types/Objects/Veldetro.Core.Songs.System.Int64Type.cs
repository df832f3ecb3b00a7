/*
 * Describes System.Int64 to the type map under the name "Int64", with no properties registered.
 */
namespace Veldetro.Core.Types.Objects
{
    public class Int64ObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public Int64ObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Int64", "Int64", typeof(System.Int64), false, true, (byte) 0)
        {
        }
    }
}
