using System;

namespace IZ.P2P.Shared
{
    /// <summary>
    /// The kinds of address a network interface has.
    /// </summary>
    [Flags]
    public enum NetworkInterfaceAccessibility
    {
        None = 0,
        Loopback = 1,
        PrivateIPv4 = 2,
        PublicIPv4 = 4,
        PublicIPv4CgNat = 8,
        PublicIPv6 = 16,
    }
}
