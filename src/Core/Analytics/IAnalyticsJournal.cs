using System.Collections.Generic;
using System.Threading.Tasks;
namespace Veldetro.Core.Analytics;
/// <summary>
/// A private, exportable, server-only recovery ledger. This plane is intentionally not a
/// GA4 Data API consumer; a separate growth step bounds its read/downsample/retention
/// window. It never broadens account-scoped public conversion events into a
/// cross-identity national reporting stream.
/// </summary>
public interface IAnalyticsJournal
{
    /// <summary>The exact persisted rows exported by the hosted audit surface.</summary>
    Task<List<UserEventInput>> ReadAsync();
    /// <summary>
    /// Takes the whole list as one snapshot, the write-side counterpart of ReadAsync's exact
    /// persisted rows.
    /// </summary>
    Task WriteAsync(List<UserEventInput> snapshot);
}
