namespace IZ.P2P.Shared
{
    /// <summary>
    /// Why a session ended without this member asking for it.
    /// </summary>
    public enum P2PCloseReason
    {
        HostEnded,
        HostLeft,
        AllMembersLeft,
        ServerConnectionLost,
    }
}
