using IZ.Core.Data;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;

namespace IZ.Core.Auth
{
    /// <summary>
    /// One install of the app on a device, with the device facts it reports.
    /// </summary>
    public class Installation : TransientObject
    {
        public string ClientId { get; set; }

        public string TimeZone { get; set; }

        public string Language { get; set; }

        public string Name { get; set; }

        public string Os { get; set; }

        public string OsFamily { get; set; }

        public string Model { get; set; }

        public string Processor { get; set; }

        public DeviceType DeviceType { get; set; }

        public uint LaunchNumber { get; set; }

        public AnalyticsTrafficStatus AnalyticsTrafficStatus { get; set; }

        public int ProcessorCount { get; set; }

        public int Memory { get; set; }

        public string GraphicsName { get; set; }

        public string GraphicsType { get; set; }

        public int GraphicsMemory { get; set; }

        public int ScreenWidth { get; set; }

        public int ScreenHeight { get; set; }

        public short ScreenDpi { get; set; }

        public string Version { get; set; }

        public SemVersion SemVer { get; set; }

        /// <summary>
        /// The id the server keeps this install under for an account: the server keys every
        /// account's install by the client id it reports.
        /// </summary>
        public string GetInstallIdForUserId(string userId) => ClientId;

        /// <summary>
        /// A stable stand-in for an id that must not be written to logs as it is.
        /// </summary>
        public static string LogAlias(string id) =>
            id == null ? null : "install-" + CryptographyUtils.ToSecureAlphanumericHash(id, nameof(LogAlias), 12);

        public static string LogLabel(IZUser user) => $"<Install#{LogAlias(user?.Id)} [{user?.Role}] />";
    }
}
