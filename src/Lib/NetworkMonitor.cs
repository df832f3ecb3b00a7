/*
 * Labels the device's connection for a startup log line. Unity's reachability settles none and
 * carrier data directly. Otherwise, the interfaces that are up, loopback excluded, are checked for
 * Wi-Fi, then Ethernet, then cellular.
 */
using System.Linq;
using System.Net.NetworkInformation;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Lib.Utils;
using UnityEngine;

namespace Lib
{
    /// <summary>
    /// How the device reaches the network: "none", "cellular", "wifi", "ethernet" or "other".
    /// </summary>
    public class NetworkMonitor : LogicBase
    {
        public NetworkMonitor(TuneUnity tune) : base(tune.Context)
        {
        }

        public ZTask Startup()
        {
            ZContexts.Information(Log, "[NET] connection {type}", GetConnectionType());
            return ZTask.CompletedTask;
        }

        public string GetConnectionType()
        {
            var reach = Application.internetReachability;
            if (reach == NetworkReachability.NotReachable)
                return "none";
            if (reach == NetworkReachability.ReachableViaCarrierDataNetwork)
                return "cellular";
            var up = NetworkInterface.GetAllNetworkInterfaces()
                .Where(ni => ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(ni => ni.NetworkInterfaceType)
                .ToList();
            // The order sets priority: with both Wi-Fi and Ethernet up the answer is wifi. When
            // reachable with none of the three kinds up, the answer is other.
            if (up.Any(t => t.IsWiFi()))
                return "wifi";
            if (up.Any(t => t.IsEthernet()))
                return "ethernet";
            if (up.Any(t => t.IsCellular()))
                return "cellular";
            return "other";
        }
    }
}
