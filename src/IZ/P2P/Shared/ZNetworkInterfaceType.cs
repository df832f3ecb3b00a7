/*
 * Kinds of link, used to sort and label interfaces.
 */
namespace IZ.P2P.Shared
{
    public enum ZNetworkInterfaceType
    {
        Unknown,
        Ethernet,
        WiFi,
        Cellular,
        Loopback,
    }
}
