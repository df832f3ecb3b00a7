using System.Collections.Generic;
using IZ.Core.Contexts;

namespace IZ.P2P.Data
{
    /// <summary>
    /// A participant of a peer-to-peer session, with the addresses it can be reached on.
    /// </summary>
    public interface IZP2PMember
    {
        string Id { get; }

        IZContext Context { get; }

        List<IZP2PConnectionOption> P2PConnectionOptions { get; }
    }
}
