using System;
using IZ.Core.Data;

namespace IZ.P2P.Data
{
    /// <summary>
    /// Base of the stored messages a session's subscription delivers, in the order they were created.
    /// </summary>
    public abstract class ZP2PMessage : ModelId, ICreatedAt
    {
        public DateTime CreatedAt { get; set; }

        public override string ToString() => $"<{GetType().Name} {Id} />";
    }
}
