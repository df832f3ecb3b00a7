/*
 * Holds the signed-in user's client services (prefs, client cache, synth definition cache,
 * permissions and lazily built play sessions) and starts the async ones. It also uploads local log
 * files. GetLogFiles picks recent log*.json files, SubmitLogFile reads one and sends it chunk by
 * chunk through an AuthMutation request, and SubmitLogFiles runs the files one after another and
 * sums the counts returned. A user id change discards the play session manager and resets
 * instruments.
 */
using IZ.Core.Auth;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Veldetro.Client.Config;
using Veldetro.Core;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using UnityEngine;

namespace Lib.Users;

public class UnityIdentityStore : TuneIdentityStore
{
    readonly TuneUnity _tuneUnity;
    public readonly TuneUnityPrefs Prefs;
    public readonly TuneUnityClientCache Cache;
    public readonly SynthDefinitionCache SynthDefCache;
    public readonly PermissionManager Permissions;
    public override Installation Install => _tuneUnity.Install;
    PlaySessionManager _playSessions;
    /// <summary>
    /// Built on first access and rebuilt after OnUserIdChanged clears it, so it belongs to the
    /// current user.
    /// </summary>
    public PlaySessionManager PlaySessions => _playSessions ??= new PlaySessionManager(this);

    public TuneClientBridgeOptions GetBridgeOptions() =>
        GetBridgeOptions<TuneBrowserWrapperOptions>();

    private T GetBridgeOptions<T>() where T : TuneClientBridgeOptions, new()
    {
        // The options carry the context, the installation and the current user's stored session at
        // the time of the call.
        T ret = new()
        {
            Context = Context,
            Install = _tuneUnity.Install,
            Session = _tuneUnity.Me.StoredSession
        };

        return ret;
    }

    protected override void OnUserIdChanged()
    {
        base.OnUserIdChanged();

        _playSessions = null;
        _tuneUnity.AudioVideo.Instruments.Reset();
    }

    public async UniTask Startup()
    {
        ZContexts.Debug(Log, "[USER] START");
        _tuneUnity.StartTaskTimer(GetType().Name);

        // Permissions and the synth definition cache start concurrently, and this awaits both.
        await UniTask.WhenAll(
                                              Permissions.Startup(),
                                              SynthDefCache.Startup());

        _tuneUnity.StopTaskTimer(GetType().Name);
        ZContexts.Debug(Log, "[START] {component} done", GetType().Name);

    }
    public UnityIdentityStore(TuneUnity context = null) : base(context ?? TuneUnity.Singleton)
    {
        // A null argument falls back to the singleton, the same one handed to the base
        // constructor.
        _tuneUnity = context ?? TuneUnity.Singleton;
        Prefs = ZContexts.GetRequiredService<TuneUnityPrefs>(_tuneUnity);
        Cache = ZContexts.GetRequiredService<TuneUnityClientCache>(_tuneUnity);
        Permissions = new PermissionManager(_tuneUnity);
        SynthDefCache = new SynthDefinitionCache(this);
    }

    private async UniTask<int> SubmitLogFile(string path, string tag, Action progress)
    {
        string file = Path.GetFileName(path);
        string content;

        // Opened with ReadWrite and Delete sharing so a log file that another writer still holds
        // open can be read.
        using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
        {
            content = await reader.ReadToEndAsync();
        }

        int stored = 0;

        // Each chunk pairs a value passed as ack with the text to send.
        var chunks = AuthMutation.LogChunks(content);

        for (int i = 0; i < chunks.Count; i++)
        {
            (int ack, string data) = chunks[i];
            Stopwatch clock = Stopwatch.StartNew();

            try
            {
                // Chunks are sent one at a time and in order, each awaited before the next.
                var result = await ZContexts.BeginRequest<AuthMutation>(Context)
                    .SubmitLogFile(file, TuneUnityApp.Singleton.ClientId, data, ack)
                    .Execute();

                // A null result counts as zero stored lines.
                stored += result?.Count ?? 0;

                ZContexts.Information(Log, "{tag:l} logs chunk {n}/{count} status=ok lines={lines} ms={ms}",
                    tag, i + 1, chunks.Count, result?.Count ?? 0, clock.ElapsedMilliseconds);
                progress?.Invoke();
            }
            catch (Exception e)
            {
                ZContexts.Warning(Log, "{tag:l} logs chunk {n}/{count} status={status:l} ms={ms}",
                    tag, i + 1, chunks.Count, e.GetType().Name, clock.ElapsedMilliseconds);
                // Rethrowing stops the remaining chunks of this file. SubmitLogFiles catches the
                // exception and moves on to the next file.
                throw;
            }
        }

        return stored;
    }

    private List<string> GetLogFiles(TimeSpan maxAge)
    {
        // Candidates are files in the smoke-state directory, or the persistent data path when that
        // is null, whose names start with log and end in .json, ignoring case.
        List<string> nonEmpty = Directory.GetFiles(TuneUnityApp.SmokeState?.DirectoryPath ?? Application.persistentDataPath)
            .Where(f => Path.GetExtension(f).ToLowerInvariant() == ".json" && Path.GetFileName(f).ToLowerInvariant().StartsWith("log")).ToList();
        List<string> ret = nonEmpty.Where(f => DateTime.UtcNow - File.GetLastWriteTimeUtc(f) < maxAge).ToList();

        // If no candidate is newer than maxAge, the file with the last name in sort order is used
        // instead. For example, log1.json and log2.json, both too old, yield log2.json.
        if (!ret.Any() && nonEmpty.Any())
        {
            ZContexts.Information(Log, "[LF] timestamps failed: {files}", nonEmpty.Select(f => f + ": " + (DateTime.UtcNow - File.GetLastWriteTimeUtc(f)).TotalDays));
            // Timestamps failed, so submit the most recent file
            nonEmpty.Sort();
            ret = new() { nonEmpty.Last() };
        }

        return ret;
    }

    public List<string> LogFileNames(TimeSpan? maxAge = null) => GetLogFiles(maxAge ?? TimeSpan.FromDays(3)).Select(Path.GetFileName).ToList();

    public async UniTask<int> SubmitLogFiles(TimeSpan? maxAge = null, string tag = "[LF]", Action progress = null)
    {
        var files = GetLogFiles(maxAge ?? TimeSpan.FromDays(3));
        int stored = 0;
        // The total size is used only in the start log line.
        long bytes = files.Sum(f => new FileInfo(f).Length);

        ZContexts.Information(Log, "{tag:l} logs upload started files={files} bytes={bytes}", tag, files.Count, bytes);

        foreach (string file in files)
        {
            try
            {
                stored += await SubmitLogFile(file, tag, progress);
            }
            catch (Exception e)
            {
                ZContexts.Warning(Context.Log, e, "[LF] Failed to submit log file {file}", file);
            }

            // Yields to the player loop between files.
            await UniTask.Yield();
        }

        return stored;
    }
}
