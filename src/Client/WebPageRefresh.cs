using System;
using System.Collections.Generic;
using IZ.Core.Utils;
using Veldetro.Core.WebPages;

namespace Veldetro.Client {
    // Shares one in-flight load per page id. A cancelled id is forgotten, so its next load starts
    // afresh and the cancelled one, when it ends, leaves the newer one in place.
    internal sealed class WebPageRefresh {
        private readonly Dictionary<string, Pending> _inFlight = new();

        public ZTask<WebPageContent> Load(string id, Func<ZTask<WebPageContent>> refresh) {
            if (_inFlight.TryGetValue(id, out var pending)) return pending.Task;
            ZTask<WebPageContent> attempt;
            try { attempt = refresh(); }
            catch (Exception error) { return ZTask<WebPageContent>.FromException(error); }
            var entry = new Pending();
            entry.Task = Complete(id, entry, attempt).Preserve();
            _inFlight[id] = entry;
            return entry.Task;
        }

        public void Cancel(string id) => _inFlight.Remove(id);

        private async ZTask<WebPageContent> Complete(string id, Pending entry, ZTask<WebPageContent> pending) {
            try {
                await ZTask.Yield();
                return await pending;
            }
            finally {
                if (_inFlight.TryGetValue(id, out var current) && current == entry) _inFlight.Remove(id);
            }
        }

        private sealed class Pending {
            public ZTask<WebPageContent> Task;
        }
    }
}
