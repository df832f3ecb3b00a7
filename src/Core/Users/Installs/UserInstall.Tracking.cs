/*
 * Adds device type, internal-traffic and first-touch attribution fields to UserInstall.
 * MarkInternal and ApplyAttribution each write at most once and return true only when they write,
 * so the first recorded value is kept and callers can tell whether anything changed.
 * ApplyAttribution copies an InstallAttribution through Bounded, which cuts each string to its
 * column's MaxLength.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Auth;

namespace Veldetro.Core.Users.Installs
{
    public partial class UserInstall
    {
        public DeviceType DeviceType { get; set; }

        /// <summary>When the install was first seen sending internal traffic; null while it counts as external.</summary>
        public DateTime? InternalSince { get; set; }

        [MaxLength(255)]
        public string LandingPath { get; set; }

        [MaxLength(255)]
        public string Referrer { get; set; }

        [MaxLength(128)]
        public string UtmSource { get; set; }

        [MaxLength(128)]
        public string UtmMedium { get; set; }

        [MaxLength(128)]
        public string UtmCampaign { get; set; }

        [MaxLength(128)]
        public string UtmTerm { get; set; }

        [MaxLength(128)]
        public string UtmContent { get; set; }

        /// <summary>
        /// ApplyAttribution sets this field, and while it holds a value every later attribution is
        /// ignored.
        /// </summary>
        public DateTime? AttributedAt { get; set; }

        /// <summary>Marks the install internal; true only when that changes it.</summary>
        public bool MarkInternal()
        {
            if (InternalSince.HasValue) return false;
            InternalSince = DateTime.UtcNow;
            return true;
        }

        /// <summary>Keeps the first attribution the install reports; true only when that changes it.</summary>
        public bool ApplyAttribution(InstallAttribution attribution)
        {
            // A null or all-blank attribution leaves AttributedAt unset, so a later non-empty
            // attribution can still be applied.
            if (attribution == null || attribution.IsEmpty || AttributedAt.HasValue) return false;
            LandingPath = Bounded(attribution.LandingPath, 255);
            Referrer = Bounded(attribution.Referrer, 255);
            UtmSource = Bounded(attribution.UtmSource, 128);
            UtmMedium = Bounded(attribution.UtmMedium, 128);
            UtmCampaign = Bounded(attribution.UtmCampaign, 128);
            UtmTerm = Bounded(attribution.UtmTerm, 128);
            UtmContent = Bounded(attribution.UtmContent, 128);
            AttributedAt = DateTime.UtcNow;
            return true;
        }

        /// <summary>
        /// Blank or whitespace input becomes null, and longer input is cut. For example, a
        /// 300-character referrer with max 255 keeps its first 255 characters.
        /// </summary>
        static string Bounded(string value, int max) =>
            string.IsNullOrWhiteSpace(value) ? null : value.Length > max ? value.Substring(0, max) : value;
    }
}
