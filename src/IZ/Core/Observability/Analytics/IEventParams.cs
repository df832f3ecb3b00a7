using IZ.Core.Auth;

namespace IZ.Core.Observability.Analytics
{
    /// <summary>
    /// The parameters of one analytics event, stamped with the session and install they were
    /// recorded in.
    /// </summary>
    public interface IEventParams
    {
        long SessionId { get; set; }

        long SessionNumber { get; set; }

        void LoadInstallation(Installation installation);
    }
}
