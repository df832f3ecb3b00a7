// Stand-in for the program's server: the jam message dispatcher, over the in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Server
{
    /// <summary>
    /// A jam message is written to the store at once; the jamSession subscription reads the
    /// messages after the last one a member has seen, and each open one sends it as soon as
    /// the call that stored it has answered.
    /// </summary>
    public class JamMessages : IJamMessageDispatcher
    {
        public static readonly TimeSpan FlushTimeout = TimeSpan.FromSeconds(2);

        private static readonly AsyncLocal<StrongBox<bool>> Answering = new AsyncLocal<StrongBox<bool>>();

        private readonly List<Func<Task<bool>>> _listeners = new List<Func<Task<bool>>>();

        /// <summary>A subscription that sends what it has not sent yet each time a message is stored, until disposed.</summary>
        public IDisposable Listen(Func<Task<bool>> flush)
        {
            lock (_listeners)
            {
                _listeners.Add(flush);
            }
            return new Listening(this, flush);
        }

        public async Task<JamMessage> DispatchMessage(IZContext context, string key, Func<JamMessage, Task> configure)
        {
            JamMessage message = context.CreateModelId<JamMessage>();
            message.CreatedAt = ZEnv.Now;
            await configure(message);
            await context.Data.AddAsync(message);
            await context.Data.SaveAsync();
            if (Answering.Value != null)
            {
                Answering.Value.Value = true;
            }
            else
            {
                await Send();
            }
            return message;
        }

        /// <summary>
        /// Holds the messages a request stores until its answer is out: the returned box says
        /// whether there are any to send then.
        /// </summary>
        public static StrongBox<bool> HoldWhileAnswering() => Answering.Value = new StrongBox<bool>();

        /// <summary>Each open subscription sends what it has not sent yet.</summary>
        public async Task Send()
        {
            Func<Task<bool>>[] listeners;
            lock (_listeners)
            {
                listeners = _listeners.ToArray();
            }
            await Task.WhenAny(Task.WhenAll(listeners.Select(l => Task.Run(() => Flush(l)))), Task.Delay(FlushTimeout));
        }

        private static async Task Flush(Func<Task<bool>> flush)
        {
            try
            {
                await flush();
            }
            catch (Exception)
            {
            }
        }

        private class Listening : IDisposable
        {
            private readonly JamMessages _messages;
            private readonly Func<Task<bool>> _flush;

            public Listening(JamMessages messages, Func<Task<bool>> flush)
            {
                _messages = messages;
                _flush = flush;
            }

            public void Dispose()
            {
                lock (_messages._listeners)
                {
                    _messages._listeners.Remove(_flush);
                }
            }
        }
    }
}
