/*
 * Persists analytics events as a JSON journal with a backup copy and reads them back. WriteAsync
 * records only the newest snapshot under a lock and starts a background loop if none is running.
 * The loop keeps writing whatever is newest until nothing is pending. ReadAsync tries the main
 * file, then the backup, else returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Veldetro.Core.Analytics;

namespace Veldetro.Client.Analytics
{
    public sealed class NativeAnalyticsJournal : IAnalyticsJournal
    {
        private const int MaxBytes = 4 * 1024 * 1024;
        private readonly string _file;
        private readonly object _gate = new();
        private List<UserEventInput> _pending;
        private Task _writer = Task.CompletedTask;
        private bool _writing;
        private int _storageWarning;

        public NativeAnalyticsJournal(string file) { _file = file; }

        public Task<List<UserEventInput>> ReadAsync() => Task.Run(() =>
        {
            foreach (var file in new[] { _file, _file + ".backup" })
            {
                try
                {
                    // Files over 4 MiB are skipped unread, matching the cap that writes enforce.
                    if (!File.Exists(file) || new FileInfo(file).Length > MaxBytes) continue;
                    var state = ZJson.DeserializeObject<AnalyticsJournalState>(File.ReadAllText(file));
                    // A null state or another version falls through to the backup file.
                    if (state?.Version == 1) return state.Events.Select(e => e.ToInput()).ToList();
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or FormatException or JsonException) { }
            }
            return new List<UserEventInput>();
        });

        public Task WriteAsync(List<UserEventInput> snapshot)
        {
            lock (_gate)
            {
                _pending = snapshot;
                // Calls made during a running write return that same task, and their snapshot
                // replaces the pending one, so intermediate snapshots may never reach disk.
                if (!_writing) { _writing = true; _writer = Task.Run(WritePending); }
                return _writer;
            }
        }

        private void WritePending()
        {
            while (true)
            {
                List<UserEventInput> snapshot;
                lock (_gate)
                {
                    snapshot = _pending;
                    _pending = null;
                    // Clearing _writing inside the lock lets the next WriteAsync start a new loop.
                    if (snapshot == null) { _writing = false; return; }
                }
                var state = new AnalyticsJournalState { Events = snapshot.Select(AnalyticsJournalEvent.From).ToList() };
                var json = ZJson.SerializeObject(state);
                // Oldest events are dropped one at a time, reserializing each pass, until the
                // UTF-8 size fits.
                while (System.Text.Encoding.UTF8.GetByteCount(json) > MaxBytes && state.Events.Count > 0)
                {
                    state.Events.RemoveAt(0);
                    json = ZJson.SerializeObject(state);
                }
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_file));
                    File.WriteAllText(_file + ".tmp", json);
                    // The replaced journal becomes .backup, which ReadAsync falls back to.
                    if (File.Exists(_file)) File.Replace(_file + ".tmp", _file, _file + ".backup");
                    else File.Move(_file + ".tmp", _file);
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
                {
                    // The warning logs once per instance; a failed snapshot is not retried.
                    if (Interlocked.Exchange(ref _storageWarning, 1) == 0) ZContexts.Warning(ZEnv.Log, "[EVENT] native journal storage unavailable; retaining the bounded memory queue");
                }
            }
        }
    }
}
