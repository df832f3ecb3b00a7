namespace IZ.P2P.Data
{
    /// <summary>
    /// A change to a session pushed by the server: the session as it now is, and the member the
    /// change is about.
    /// </summary>
    public interface IZP2PMessage<TSession, TMember>
        where TSession : class, IZP2PSession<TMember>
        where TMember : class, IZP2PMember
    {
        TSession Session { get; }

        TMember Member { get; }

        bool IsNewMember { get; }

        bool IsSessionClosed { get; }
    }
}
