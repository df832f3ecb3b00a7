/*
 * Keeps typed values per key in memory and in JSON files, each with its save time. Load asks the
 * server first unless a fresh enough copy is kept, stores what the server returns, and falls back
 * to any kept copy when the request throws. TryRead is the single read path: memory first, then
 * disk, and a value read from disk is added to memory. Set and Write store a value; Delete forgets
 * a key and its result-set variants in both places.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Fragments;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Utils;

namespace IZ.Client
{
    /// <summary>
    /// Answers and values a client keeps, in memory and as JSON files under DiskPath, each with
    /// the time it was saved. An answer loaded for a result set is kept under key_set. A load
    /// that cannot reach the server falls back to what was kept, however old.
    /// </summary>
    public abstract class ClientCache : LogicBase, IZClientCache
    {
        /// <summary>
        /// Keyed by stored key (key, or key_resultSet). Filled both by Set and by disk reads.
        /// </summary>
        private readonly ConcurrentDictionary<string, Entry> _entries = new ConcurrentDictionary<string, Entry>();

        protected ClientCache(IZContext context) : base(context)
        {
        }

        public abstract string DiskPath { get; }

        public async ZTask<T> Load<T>(string key, IZResult<T> request, string resultSet = null, TimeSpan? maxAge = null)
        {
            // For example, key "songs" with resultSet "Me" is stored as "songs_Me".
            string stored = resultSet == null ? key : key + "_" + resultSet;
            TimeSpan age = maxAge ?? IZResult.DefaultOnlineCacheAge;
            // A zero or negative maxAge skips the cache, so the server is always asked first.
            if (age > TimeSpan.Zero && TryRead(stored, out T fresh, age))
            {
                return fresh;
            }
            try
            {
                T value = await request.Execute(resultSet);
                // The result set doubles as the ApiFormat used when the value is written to disk.
                Set(stored, value, resultSet);
                return value;
            }
            catch (Exception e) when (TryRead(stored, out T kept, TimeSpan.MaxValue))
            {
                // Reached only when the catch filter found a kept value of type T at any age.
                // Otherwise the exception propagates to the caller.
                ZContexts.Warning(Log, "[CACHE] {key} from the cache: the server failed ({message})", stored, e.Message);
                return kept;
            }
        }

        /// <summary>The value kept under the key if saved within maxAge; else default.</summary>
        public T Get<T>(string key, TimeSpan maxAge) => TryRead(key, out T value, maxAge) ? value : default;

        /// <summary>
        /// Memory is updated first, so if the disk write fails the value is still returned from
        /// memory.
        /// </summary>
        public void Set(string key, object value, string resultSet)
        {
            _entries[key] = new Entry(value, ZEnv.Now);
            Write(key, value, resultSet);
        }

        /// <summary>Forgets the key and the result sets kept for it.</summary>
        public void Delete<T>(string key)
        {
            // Matches the key and anything starting with key_. For "a", that removes "a", "a_Me",
            // and also a separate key such as "a_b".
            foreach (string k in _entries.Keys.Where(k => k == key || k.StartsWith(key + "_", StringComparison.Ordinal)).ToList())
            {
                // Entries holding a value of another type stay in memory.
                if (_entries.TryGetValue(k, out Entry e) && (e.Value == null || e.Value is T))
                {
                    _entries.TryRemove(k, out _);
                }
            }
            // Files are removed whatever type they hold, using the same escaped stem as FileName.
            if (Directory.Exists(DiskPath))
            {
                string name = FileName(key);
                foreach (string file in Directory.GetFiles(DiskPath, "*.json")
                             .Where(f => Path.GetFileName(f) == name || Path.GetFileName(f).StartsWith(FileStem(key) + "_", StringComparison.Ordinal)))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// No age limit: returns any kept value of type T.
        /// </summary>
        public T GetJson<T>(string key) => TryRead(key, out T value, TimeSpan.MaxValue) ? value : default;

        /// <summary>Keeps the value as JSON in the given ApiFormat (null: every property).</summary>
        public void SetJson(string key, object value, string format)
        {
            // Storing null means forgetting the key and its result sets.
            if (value == null)
            {
                Delete<object>(key);
                return;
            }
            Set(key, value, format);
        }

        /// <summary>
        /// Returns false on a miss, a wrong type, or an entry older than maxAge. A disk entry is
        /// still added to memory in each of these cases.
        /// </summary>
        private bool TryRead<T>(string key, out T value, TimeSpan maxAge)
        {
            value = default;
            if (!_entries.TryGetValue(key, out Entry entry))
            {
                entry = ReadFile<T>(key);
                if (entry == null)
                {
                    return false;
                }
                _entries[key] = entry;
            }
            // TimeSpan.MaxValue turns off the age check.
            if (entry.Value is not T typed || (maxAge != TimeSpan.MaxValue && ZEnv.Now - entry.SavedAt > maxAge))
            {
                return false;
            }
            value = typed;
            return true;
        }

        private Entry ReadFile<T>(string key)
        {
            string path = Path.Combine(DiskPath, FileName(key));
            if (!File.Exists(path))
            {
                return null;
            }
            try
            {
                // The file is a timestamp line, then JSON. Splitting at the first newline only
                // keeps any newlines inside the JSON intact.
                string[] parts = File.ReadAllText(path, Encoding.UTF8).Split('\n', 2);
                // RoundtripKind reads back the "O" format that Write produces, keeping its
                // DateTimeKind.
                DateTime savedAt = DateTime.Parse(parts[0], null, System.Globalization.DateTimeStyles.RoundtripKind);
                return new Entry(ZJson.DeserializeObject<T>(Context, parts[1]), savedAt);
            }
            catch (Exception e)
            {
                // Any parse or read failure counts as a miss.
                ZContexts.Warning(Log, "[CACHE] {key} unreadable on disk: {message}", key, e.Message);
                return null;
            }
        }

        private void Write(string key, object value, string format)
        {
            try
            {
                Directory.CreateDirectory(DiskPath);
                // Null properties are left out of the JSON.
                string json = ZJson.SerializeObject(value, new ZJsonSerializationOpts { IgnoreNull = true, ApiFormat = format });
                File.WriteAllText(Path.Combine(DiskPath, FileName(key)), ZEnv.Now.ToString("O") + "\n" + json, Encoding.UTF8);
            }
            catch (Exception e)
            {
                // The disk copy is skipped, but the memory entry that Set made remains.
                ZContexts.Warning(Log, "[CACHE] {key} kept in memory only: {message}", key, e.Message);
            }
        }

        /// <summary>
        /// Every character except letters, digits, '-', '_' and '.' becomes '~'. So "user:1"
        /// becomes "user~1", and "a:b" and "a/b" share one file.
        /// </summary>
        private static string FileStem(string key) =>
            new string(key.Select(c => char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.' ? c : '~').ToArray());

        private static string FileName(string key) => FileStem(key) + ".json";

        /// <summary>
        /// Immutable, so a stored entry is replaced, not changed.
        /// </summary>
        private sealed class Entry
        {
            public Entry(object value, DateTime savedAt)
            {
                Value = value;
                SavedAt = savedAt;
            }

            public object Value { get; }

            public DateTime SavedAt { get; }
        }
    }
}
