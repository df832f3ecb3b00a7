/*
 * Finds the machine's usable network interfaces, reserves a free UDP port for each, and turns each
 * interface's addresses into connection options that peers dial. Discover filters the interfaces
 * and splits their addresses into one IPv4 address and the non-link-local IPv6 ones. It passes
 * these to a factory the caller supplies, then probes ports upward from 7770 plus the offset.
 * GetConnectionOptions formats each address with its accessibility and whatever BindPort holds at
 * that moment. A static flag is cleared by Discover and raised by the runtime's address-change
 * event, which tells callers when to discover again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.P2P.Data;

namespace IZ.P2P.Shared
{
    /// <summary>
    /// A network interface that sessions can bind their sockets to, with the addresses it offers.
    /// A connection option is written as <c>contentType|accessibility|address|port</c>.
    /// </summary>
    public class ZNetworkInterface : TransientObject
    {
        /// <summary>
        /// The first port tried; a session with a port offset binds that much higher.
        /// </summary>
        public const ushort DefaultPort = 7770;

        public const char OptionSeparator = '|';

        private static volatile bool _haveInterfacesChanged;

        static ZNetworkInterface()
        {
            // The event may be raised on another thread, so the field is volatile and readers see
            // the write.
            NetworkChange.NetworkAddressChanged += (_, _) => _haveInterfacesChanged = true;
        }

        /// <summary>
        /// True once the machine's addresses changed since the last <see cref="Discover"/>.
        /// </summary>
        public static bool HaveInterfacesChanged => _haveInterfacesChanged;

        public string Name { get; }

        public ZNetworkInterfaceType InterfaceType { get; }

        public IPAddress IPv4 { get; }

        public IPAddress[] IPv6 { get; }

        /// <summary>
        /// 0 lets the first socket take any free port; it writes the port it got back here.
        /// </summary>
        public ushort BindPort { get; set; }

        public IPAddress ListenIPv4 => IPv4 ?? IPAddress.Any;

        /// <summary>
        /// With an empty IPv6 array this falls back to IPv6Any.
        /// </summary>
        public IPAddress ListenIPv6 => IPv6.FirstOrDefault() ?? IPAddress.IPv6Any;

        public NetworkInterfaceAccessibility Accessibility =>
            (IPv4 == null ? NetworkInterfaceAccessibility.None : GetIPv4Accessibility(IPv4)) |
            IPv6.Aggregate(NetworkInterfaceAccessibility.None, (a, ip) => a | GetAccessibility(ip) switch
            {
                ZP2PAccessibility.Loopback => NetworkInterfaceAccessibility.Loopback,
                ZP2PAccessibility.Public => NetworkInterfaceAccessibility.PublicIPv6,
                _ => NetworkInterfaceAccessibility.None,
            });

        public ZNetworkInterface(IZContext context, string name, ZNetworkInterfaceType interfaceType, IPAddress ipv4,
            IPAddress[] ipv6) : base(context)
        {
            Name = name;
            InterfaceType = interfaceType;
            IPv4 = ipv4;
            // Null becomes an empty array, so the LINQ calls on IPv6 never see null.
            IPv6 = ipv6 ?? Array.Empty<IPAddress>();
        }

        /// <summary>
        /// The options peers may dial to reach a socket of the content type bound to this interface.
        /// </summary>
        public List<string> GetConnectionOptions(string contentType)
        {
            var options = new List<string>();
            // IPv4 comes first, then one option per IPv6 address; an interface with neither
            // address yields an empty list.
            if (IPv4 != null)
                options.Add(FormatOption(contentType, GetAccessibility(IPv4), IPv4));
            options.AddRange(IPv6.Select(ip => FormatOption(contentType, GetAccessibility(ip), ip)));
            return options;
        }

        private string FormatOption(string contentType, ZP2PAccessibility accessibility, IPAddress ip) =>
            string.Join(OptionSeparator, contentType, accessibility, ip, BindPort);

        private static ZP2PAccessibility GetAccessibility(IPAddress ip)
        {
            if (IPAddress.IsLoopback(ip)) return ZP2PAccessibility.Loopback;
            // Link-local, site-local and unique-local IPv6 addresses count as Local; any other
            // non-loopback IPv6 address is Public.
            if (ip.AddressFamily == AddressFamily.InterNetworkV6)
                return ip.IsIPv6LinkLocal || ip.IsIPv6SiteLocal || ip.IsIPv6UniqueLocal ? ZP2PAccessibility.Local : ZP2PAccessibility.Public;
            // For IPv4, only the PublicIPv4 class maps to Public; private, link-local and
            // carrier-grade NAT addresses all come back Local.
            return GetIPv4Accessibility(ip) == NetworkInterfaceAccessibility.PublicIPv4 ? ZP2PAccessibility.Public : ZP2PAccessibility.Local;
        }

        private static NetworkInterfaceAccessibility GetIPv4Accessibility(IPAddress ip)
        {
            // Reads the first two octets from the raw four address bytes.
            var b = ip.GetAddressBytes();
            if (b[0] == 127) return NetworkInterfaceAccessibility.Loopback;
            if (b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] < 32) || (b[0] == 192 && b[1] == 168) || (b[0] == 169 && b[1] == 254))
                return NetworkInterfaceAccessibility.PrivateIPv4;
            if (b[0] == 100 && b[1] >= 64 && b[1] < 128) return NetworkInterfaceAccessibility.PublicIPv4CgNat;
            return NetworkInterfaceAccessibility.PublicIPv4;
        }

        /// <summary>
        /// The interfaces that are up, those with an IPv4 address first and loopback last, each made
        /// by <paramref name="create"/> from the interface, its IPv4 address and its routable IPv6
        /// addresses, and bound to the first free port from the default port plus the offset.
        /// </summary>
        public static Task<List<ZNetworkInterface>> Discover(IZContext context, int portOffset,
            Func<NetworkInterface, IPAddress, List<IPAddress>, ZNetworkInterface> create)
        {
            // Cleared before enumerating, so an address change during discovery raises the flag
            // again instead of being lost.
            _haveInterfacesChanged = false;
            var found = new List<ZNetworkInterface>();
            // Loopback is kept even when it is not reported Up; tunnel interfaces are skipped
            // whatever their status.
            foreach (var ni in NetworkInterface.GetAllNetworkInterfaces()
                         .Where(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                         .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Tunnel))
            {
                var addresses = ni.GetIPProperties().UnicastAddresses.Select(a => a.Address).ToList();
                // Only the first IPv4 address is kept; further ones on the same interface are
                // ignored.
                var ipv4 = addresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                var ipv6 = addresses.Where(a => a.AddressFamily == AddressFamily.InterNetworkV6 && !a.IsIPv6LinkLocal).ToList();
                // Interfaces with no usable address are skipped before the factory runs.
                if (ipv4 == null && ipv6.Count == 0) continue;
                var networkInterface = create(ni, ipv4, ipv6);
                // The port is probed on the IPv4 listen address, or the any-address when there is
                // no IPv4. Example: offset 1 starts at 7771 and moves to 7772 if 7771 is taken.
                networkInterface.BindPort = FreePort(networkInterface.ListenIPv4, DefaultPort + portOffset);
                found.Add(networkInterface);
            }
            ZContexts.Debug(context?.Log, "[P2P] discovered {count} network interfaces", found.Count);
            // False sorts before true and OrderBy is stable, so discovery order is kept within
            // each group. The work is synchronous and the task is already complete.
            return Task.FromResult(found
                .OrderBy(n => n.InterfaceType == ZNetworkInterfaceType.Loopback)
                .ThenBy(n => n.IPv4 == null)
                .ToList());
        }

        private static ushort FreePort(IPAddress address, int from)
        {
            // Walks upward to 65535, binding a throwaway UDP socket on each port; a
            // SocketException moves on to the next port.
            for (var port = from; port <= ushort.MaxValue; port++)
            {
                try
                {
                    // The socket is released at once, so the port is known free only at this
                    // moment and is not held.
                    using var socket = new Socket(address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                    socket.Bind(new IPEndPoint(address, port));
                    return (ushort)port;
                }
                catch (SocketException)
                {
                }
            }
            // Reached only when every port from the start through 65535 fails to bind.
            return 0;
        }

        /// <summary>
        /// Interface kinds that are not listed here map to Unknown.
        /// </summary>
        public static ZNetworkInterfaceType GuessInterfaceType(NetworkInterface ni) => ni.NetworkInterfaceType switch
        {
            NetworkInterfaceType.Loopback => ZNetworkInterfaceType.Loopback,
            NetworkInterfaceType.Wireless80211 => ZNetworkInterfaceType.WiFi,
            NetworkInterfaceType.Wwanpp or NetworkInterfaceType.Wwanpp2 => ZNetworkInterfaceType.Cellular,
            NetworkInterfaceType.Ethernet or NetworkInterfaceType.GigabitEthernet or NetworkInterfaceType.FastEthernetT
                or NetworkInterfaceType.FastEthernetFx or NetworkInterfaceType.Ethernet3Megabit => ZNetworkInterfaceType.Ethernet,
            _ => ZNetworkInterfaceType.Unknown,
        };

        public override string ToString() =>
            $"<{Name} {InterfaceType} {IPv4} [{string.Join(", ", IPv6.Select(ip => ip.ToString()))}] :{BindPort} {Accessibility} />";
    }
}
