namespace Veldetro.Core.Songs
{
    public static class LicenseTypes
    {
        /// <summary>
        /// From here up a work carries licence terms its rights holder gave (reserved, custom,
        /// open licences, public domain, exercises); below it are private, unknown or generic
        /// public uploads.
        /// </summary>
        public const License Requested = License.Reserved;
    }
}
