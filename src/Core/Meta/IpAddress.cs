using IZ.Core.Data;

namespace Veldetro.Core.Meta
{
    /// <summary>
    /// An address a request came from, keyed by the address itself, with what is known of it.
    /// </summary>
    public class IpAddress : ModelId
    {
        public AddressFlags Flags { get; set; }
    }
}
