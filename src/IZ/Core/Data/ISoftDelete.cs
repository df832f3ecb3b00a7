using System;

namespace IZ.Core.Data
{
    /// <summary>
    /// A model that is marked deleted rather than removed.
    /// </summary>
    public interface ISoftDelete
    {
        DateTime? DeletedAt { get; set; }
    }
}
