using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Experiments;
/// <summary>
/// Assignment semantics. Sequential is a fixed time-boxed A/B shape;
/// concurrent is open-ended title copy, measured by GA rather than promoted silently.
/// </summary>
public enum ExperimentAllocation
{
    /// <summary>
    /// Unknown is -1, so a default 0 reads as Concurrent, not Unknown.
    /// </summary>
    Unknown = -1,
    Concurrent = 0,
    Sequential = 1,
    Deterministic = 2,
}
