using System;

namespace IZ.P2P.Data
{
    public class ZP2PConnectionSettings
    {
        public TimeSpan ReconnectDelay { get; set; } = TimeSpan.FromMilliseconds(500);

        public TimeSpan PingInterval { get; set; } = TimeSpan.FromSeconds(1);

        /// <summary>
        /// A peer silent for this long is dropped.
        /// </summary>
        public TimeSpan ConnectionTimeout { get; set; } = TimeSpan.FromSeconds(10);

        public int MaxConnectAttempts { get; set; } = 10;
    }
}
