/*
 * Exposes a query, allowed under the virtual-user policy, that asks the context's engagement
 * source for the current identity's next playables.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Engagement
{
    /// <summary>What to play next.</summary>
    public class EngagementQuery : ZQueryBase
    {
        public EngagementQuery(IZContext context) : base(context)
        {
        }

        /// <summary>The learner's next pieces, as many as asked for.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<List<Recommendation>> RecommendedPlayables(int count = 3)
        {
            // The engagement source is resolved from the context on each call, and the learner
            // passed to it is the tune user of the current identity.
            return Result(nameof(RecommendedPlayables), p => ZContexts.GetRequiredService<IEngagementSource>(Context)
                .Recommend(Context, TuneEnv.GetTuneUser(Context.CurrentIdentity), count), count);
        }
    }
}
