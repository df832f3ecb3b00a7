/*
 * Exposes the license grants recorded for an item, as flags.
 */
namespace Veldetro.Core.Songs {
  public interface IHaveRecordedGrants {
    LicenseGrant RecordedGrants { get; }
  }
}
