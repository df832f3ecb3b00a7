using System;
using System.Threading.Tasks;

namespace IZ.Core.Api
{
    /// <summary>A call of an API method, not yet run.</summary>
    public interface IZResult
    {
        /// <summary>How long a kept answer counts as fresh while online.</summary>
        public static readonly TimeSpan DefaultOnlineCacheAge = TimeSpan.FromMinutes(10);

        /// <summary>Runs the method's resolver in process (the server's side of a request).</summary>
        Task<object> Resolve(IExecutionPlan plan);
    }
}
