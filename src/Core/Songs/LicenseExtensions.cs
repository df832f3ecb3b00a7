using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Songs
{
    public static class LicenseExtensions
    {
        /// <summary>
        /// What the work's licence lets others do; a custom licence allows what was recorded
        /// for it.
        /// </summary>
        public static LicenseGrant Grants(this IAmLicensed work) =>
            work.License == License.Custom && work is IHaveRecordedGrants recorded
                ? recorded.RecordedGrants
                : LicenseGrants.Of(work.License);

        /// <summary>
        /// Public work may be read by anyone, anything else only by its owner; otherwise this
        /// throws as if the work did not exist.
        /// </summary>
        public static void EnsureLicenseReadPermissions(this IAmLicensed work)
        {
            if (work.License >= License.Public)
                return;
            var userId = work.Context.CurrentUserId();
            if (!string.IsNullOrEmpty(work.UserId) && work.UserId == userId)
                return;
            throw new NotFoundZException(work.Context, "Not found");
        }
    }
}
