using System.Collections.Generic;
using IZ.Core.Auth;
using IZ.Core.Utils;

namespace IZ.Core.Observability.Analytics
{
    /// <summary>Where a client's analytics go; told who the user is and how their traffic counts.</summary>
    public interface IAnalyticsSink
    {
        /// <summary>Binds the sink to the install and the identity the client started as.</summary>
        ZTask Config(AnalyticsOptions options, Installation install, IZIdentity identity = null, Dictionary<string, object> userProps = null);

        ZTask SetIdentity(IZIdentity identity = null, Dictionary<string, object> userProps = null);

        ZTask SetTrafficStatus(AnalyticsTrafficStatus status);
    }
}
