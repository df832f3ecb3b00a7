using System.Collections.Generic;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace IZ.Core.Contexts
{
    public partial interface IZContext
    {
        /// <summary>
        /// A copy of <paramref name="tags"/> with the request's traffic type added.
        /// </summary>
        Dictionary<string, object> TrafficTags(TuneUser user, Dictionary<string, object> tags = null) =>
            AuthMutation.TrafficTags(this, user, tags);
    }
}
