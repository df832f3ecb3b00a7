// Stand-in for the program's server: the jam message dispatcher, over the in-memory store.
using System;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Server
{
    /// <summary>
    /// A jam message is written to the store at once; the jamSession subscription reads the
    /// messages after the last one a member has seen.
    /// </summary>
    public class JamMessages : IJamMessageDispatcher
    {
        public async Task<JamMessage> DispatchMessage(IZContext context, string key, Func<JamMessage, Task> configure)
        {
            JamMessage message = context.CreateModelId<JamMessage>();
            message.CreatedAt = ZEnv.Now;
            await configure(message);
            await context.Data.AddAsync(message);
            await context.Data.SaveAsync();
            return message;
        }
    }
}
