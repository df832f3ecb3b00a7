/*
 * Classifies network interfaces, preferring Unity's reachability and the app's reported connection
 * type over the interface's own type.
 */
using System.Net.NetworkInformation;
using UnityEngine;

namespace Lib.Utils
{
    public static class UnityNetworkInterfaceType
    {
        /// <summary>
        /// Cellular reachability wins first, then a reported connection type of "wifi"; only after
        /// both does the shared guess from ni decide, so the result can describe the device's
        /// active connection rather than ni itself.
        /// </summary>
        public static IZ.P2P.Shared.ZNetworkInterfaceType GuessInterfaceType(NetworkInterface ni)
        {
            var reach = Application.internetReachability;
            if (reach == NetworkReachability.ReachableViaCarrierDataNetwork)
                return IZ.P2P.Shared.ZNetworkInterfaceType.Cellular;
            else if (TuneUnity.Singleton.Network.GetConnectionType() == "wifi")
                return IZ.P2P.Shared.ZNetworkInterfaceType.WiFi;
            return IZ.P2P.Shared.ZNetworkInterface.GuessInterfaceType(ni);
        }

        private static bool CheckLanType(string type)
        {
            var reach = Application.internetReachability;
            if (reach == NetworkReachability.ReachableViaLocalAreaNetwork)
                return true;
            return false;
        }

        /// <summary>
        /// The five wired Ethernet variants count as Ethernet; every other type is false.
        /// </summary>
        public static bool IsEthernet(this NetworkInterfaceType t)
        {
            return t switch { 
                NetworkInterfaceType.Ethernet or
                NetworkInterfaceType.GigabitEthernet or
                NetworkInterfaceType.FastEthernetT or
                NetworkInterfaceType.Ethernet3Megabit or
                NetworkInterfaceType.FastEthernetFx => true,
                _ => false, };

        }

        public static bool IsWiFi(this NetworkInterfaceType t)
        {
            return t == NetworkInterfaceType.Wireless80211;
        }

        /// <summary>
        /// Only the two Wwanpp types count as cellular.
        /// </summary>
        public static bool IsCellular(this NetworkInterfaceType t)
        {
            return t switch { NetworkInterfaceType.Wwanpp or
                NetworkInterfaceType.Wwanpp2 => true,
                _ => false, };
        }
    }
}
