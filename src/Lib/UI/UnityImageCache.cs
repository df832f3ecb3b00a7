/*
 * Fetches images by URL into Unity textures and keeps a disk copy of each under the persistent
 * data path, with a JSON sidecar that holds the HTTP validators and the fetch time. GetTexture
 * serves a fresh disk copy directly. Otherwise it joins or starts a single download per URL
 * through the shared in-flight map, and DownloadAndCache completes that map entry's source and
 * removes the entry when done. Downloads send conditional headers taken from the sidecar, retry as
 * the transfer policy allows, and fall back to any disk copy on failure. Disk bytes and network
 * bytes both pass through LoadTextureFromBytes, which rejects oversized PNGs and builds a
 * mipmapped, non-readable texture.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Lib.Networking;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Veldetro.Core.Engraving;
using UnityEngine;
using UnityEngine.Networking;

namespace Lib.UI
{
    public static class UnityImageCache
    {
        /// <summary>
        /// Each URL maps to a pair of files in this folder, named by the SHA-1 hex of the URL;
        /// ClearCache with no URL deletes the whole folder.
        /// </summary>
        private static readonly string _cacheDir =
            Path.Combine(Application.persistentDataPath, "cache", "images");

        /// <summary>
        /// Maps a URL to the completion source of its running download so that concurrent callers
        /// share one fetch; entries are added in GetTexture and removed only in DownloadAndCache's
        /// finally block.
        /// </summary>
        private static readonly ConcurrentDictionary<string, UniTaskCompletionSource<Texture2D>> _inflight =
            new ConcurrentDictionary<string, UniTaskCompletionSource<Texture2D>>();

        /// <summary>
        /// Returns null for a blank URL, and also when no image could be fetched or decoded. maxAge
        /// defaults to seven days, and linear picks the texture's color space. Each disk hit
        /// decodes a new Texture2D, while callers joining one download all receive the same
        /// instance.
        /// </summary>
        public static async UniTask<Texture2D> GetTexture(IZContext context, string url, TimeSpan? maxAge = null, bool linear = false)
        {
            if (string.IsNullOrWhiteSpace(url))
                return null;

            maxAge ??= TimeSpan.FromDays(7);

            EnsureCacheDir();
            // Both paths share the hashed base, so any URL yields a 40-character lowercase hex
            // name with a .png and a .json file beside each other.
            var basePath = CacheBasePathFor(url);
            var imgPath = basePath + ".png";
            var metaPath = basePath + ".json";

            // Serve from disk cache if fresh
            if (File.Exists(imgPath) && IsFresh(metaPath, maxAge))
                return LoadTextureFromDisk(context, imgPath, linear);

            // Single-flight: If another request is already fetching this URL, await it
            while (true)
            {
                // If a download for this URL is already running, wait for its result instead of
                // starting another.
                if (_inflight.TryGetValue(url, out var existing))
                {
                    context.Log.Debug("[IMG-CACHE] join in-flight download for {fp}", metaPath);
                    var shared = await existing.Task;
                    context.Log.Debug("[IMG-CACHE] finished in-flight download for {fp}", metaPath);
                    return shared;
                }

                var tcs = new UniTaskCompletionSource<Texture2D>();
                // TryAdd fails if another caller inserted between the lookup above and here; the
                // loop then retries, and the lookup sees that winner's source.
                if (_inflight.TryAdd(url, tcs))
                {
                    context.Log.Debug("[IMG-CACHE] start new download for {fp}", metaPath);
                    // Started fire-and-forget; its result reaches this caller only through tcs,
                    // which is awaited next.
                    DownloadAndCache(context, url, imgPath, metaPath, maxAge.Value, linear, tcs).Forget();

                    var ret = await tcs.Task;
                    context.Log.Debug("[IMG-CACHE] finished new download for {fp}", metaPath);
                    return ret;
                }
                // else: race lost-try again loop will observe winner
            }
        }

        /// <summary>
        /// Every return inside the try sets a result on tcs, and prefers a disk copy over null when
        /// the network gives nothing usable; the finally removes the in-flight entry so that later
        /// calls start fresh.
        /// </summary>
        private static async UniTaskVoid DownloadAndCache(
            IZContext context, string url, string imgPath, string metaPath, TimeSpan maxAge,
            bool linear, UniTaskCompletionSource<Texture2D> tcs)
        {
            UnityWebRequest req = null;
            try
            {
                // Re-check quickly in case another completed meanwhile
                if (File.Exists(imgPath) && IsFresh(metaPath, maxAge))
                {
                    var tex = LoadTextureFromDisk(context, imgPath, linear);
                    tcs.TrySetResult(tex);
                    return;
                }
                context.Log.Debug("[IMG-CACHE] checking for {fp}", metaPath);

                // Validators come from the sidecar; a missing or unreadable sidecar leaves both
                // null, which turns the request into an unconditional GET.
                string etag = null, lastModified = null;
                if (File.Exists(metaPath))
                {
                    try
                    {
                        var json = await ZFile.ReadAllTextAsync(metaPath);
                        var meta = ZJson.DeserializeObject<UnityImageMeta>(json) ?? throw new InvalidDataException("Missing image cache metadata");
                        
                        etag = string.IsNullOrEmpty(meta.etag) ? null : meta.etag;
                        lastModified = string.IsNullOrEmpty(meta.lastModified) ? null : meta.lastModified;
                    }
                    catch (Exception ex)
                    {
                        context.Log.Warning(ex, "[IMG-CACHE] failed to read from meta {fp}", metaPath);
                    }
                }

                // conditional GET if we have validators
                TransferPolicy policy = TransferPolicy.Default;
                var sw = System.Diagnostics.Stopwatch.StartNew();
                TransferFailure failure = null;
                // i counts attempts from 1. The previous request is disposed before each new one,
                // and the loop ends on success or when the policy declines another retry.
                for (int i = 1; ; i++)
                {
                    req?.Dispose();
                    req = UnityWebRequest.Get(url);
                    if (!string.IsNullOrEmpty(etag)) req.SetRequestHeader("If-None-Match", etag);
                    if (!string.IsNullOrEmpty(lastModified)) req.SetRequestHeader("If-Modified-Since", lastModified);

                    failure = await UnityTransfer.SendAsync(req, policy, context.Log, "[IMG-CACHE] " + url, i);
                    if (failure == null || !policy.ShouldRetry(failure, true, i))
                        break;
                    // The delay is computed for the upcoming attempt number, i + 1.
                    await UniTask.Delay(policy.Backoff(i + 1)); // back off before the next fetch
                }
                // A 304 skips this branch whatever the failure value, so it can reach the
                // disk-copy reuse below.
                if (failure != null && req.responseCode != 304)
                {
                    context.Log.Warning("[IMG-CACHE] Failed to download image because {err}", req.error ?? failure.Reason);
                    var tex = File.Exists(imgPath) ? LoadTextureFromDisk(context, imgPath, linear) : null;
                    tcs.TrySetResult(tex);
                    return;
                }
                else if (req.responseCode == 304 && !File.Exists(imgPath)) // broken caching
                {
                    // A 304 with no disk copy is only logged here; it then fails both success
                    // checks below and ends in the last failure branch with a null result.
                    context.Log.Warning("[IMG-CACHE] Got 304, but no cache exists {err}", req.downloadHandler.error);
                }
                context.Log.Debug("[IMG-CACHE] loaded image from {url} in {time}ms", url, sw.ElapsedMilliseconds);

                var r = req.result;
                var bad = r == UnityWebRequest.Result.ConnectionError || r == UnityWebRequest.Result.ProtocolError;
                // On a 304 the stored bytes are still valid, so the fetch time is renewed, which
                // restarts the maxAge window, before the disk copy is decoded.
                if (!bad && req.responseCode == 304 && File.Exists(imgPath))
                {
                    TryTouchMetaFetched(metaPath);
                    var tex = LoadTextureFromDisk(context, imgPath, linear);
                    tcs.TrySetResult(tex);
                    context.Log.Debug("[IMG-CACHE] set result image from {url} in {time}ms", url, sw.ElapsedMilliseconds);
                    return;
                }
                if (!bad && req.responseCode >= 200 && req.responseCode < 300)
                {
                    context.Log.Debug("[IMG-CACHE] not error image from {url} in {time}ms", url, sw.ElapsedMilliseconds);
                    // Success: save bytes + meta, decode, return
                    Texture2D decoded = null;
                    try
                    {
                        var img = req.downloadHandler.data;
                        // An empty body counts as unusable and falls back to any disk copy without
                        // overwriting it.
                        if (img == null || img.Length == 0)
                        {
                            context.Log.Warning("[IMG-CACHE] Empty download for {0}", url);
                            var fallback = File.Exists(imgPath) ? LoadTextureFromDisk(context, imgPath, linear) : null;
                            tcs.TrySetResult(fallback);
                            return;
                        }

                        // Decoding comes before the write, so bytes that fail to decode never
                        // replace a good disk copy.
                        decoded = LoadTextureFromBytes(context, img, linear);
                        var tex = decoded;
                        if (tex == null)
                        {
                            tcs.TrySetResult(File.Exists(imgPath) ? LoadTextureFromDisk(context, imgPath, linear) : null);
                            return;
                        }

                        context.Log.Debug("[IMG-CACHE] write all from {url} in {time}ms", url, sw.ElapsedMilliseconds);
                        await ZFile.WriteAllBytesAsync(imgPath, img);
                        context.Log.Debug("[IMG-CACHE] wrote all from {url} in {time}ms", url, sw.ElapsedMilliseconds);
                        // Stores the server's validators for the next conditional GET and the
                        // fetch time that IsFresh compares against; a missing header yields null,
                        // which the read path treats like empty.
                        var newMeta = new UnityImageMeta
                        {
                            etag = req.GetResponseHeader("ETag"),
                            lastModified = req.GetResponseHeader("Last-Modified"),
                            fetchedUnix = DateTimeOffset.UtcNow.ToUnixTimeSeconds()
                        };
                        context.Log.Debug("[IMG-CACHE] writing meta image from {url} in {time}ms", url, sw.ElapsedMilliseconds);
                        await ZFile.WriteAllTextAsync(metaPath, ZJson.SerializeObject(newMeta));
                        context.Log.Debug("[IMG-CACHE] wrote meta image from {url} in {time}ms", url, sw.ElapsedMilliseconds);

                        context.Log.Debug("[IMG-CACHE] loaded bytes from {url} in {time}ms", url, sw.ElapsedMilliseconds);
                        tcs.TrySetResult(tex);
                        context.Log.Debug("[IMG-CACHE] set result {url} in {time}ms", url, sw.ElapsedMilliseconds);
                        return;
                    }
                    catch (Exception ex)
                    {
                        context.Log.Warning("[IMG-CACHE] Failed to save image/meta: {msg}", ex.Message);
                        // decoded is set before any write, so a failed file write still returns
                        // the new texture; the disk copy is used only when decoding never produced
                        // one.
                        tcs.TrySetResult(decoded ?? (File.Exists(imgPath) ? LoadTextureFromDisk(context, imgPath, linear) : null));
                        return;
                    }
                }

                // Failure paths
                if (File.Exists(imgPath))
                {
                    // Covers non-2xx responses, a 304 without a usable copy, and transport errors
                    // while a disk copy exists: the possibly stale copy is served.
                    context.Log.Warning("[IMG-CACHE] Network error {code} ({err}). Using cached file.", req.responseCode, req.error);
                    var tex = LoadTextureFromDisk(context, imgPath, linear);
                    tcs.TrySetResult(tex);
                    return;
                }

                context.Log.Warning("[IMG-CACHE] Could not fetch image: {url} | {code} {err}", url, req.responseCode, req.error);
                tcs.TrySetResult(null);
                return;
            }
            catch (Exception ex)
            {
                context.Log.Warning("[IMG-CACHE] Failed to load image: {msg}", ex.Message);
                tcs.TrySetResult(null);
                return;
            }
            finally
            {
                req?.Dispose();
                // Runs after tcs is completed, so a caller arriving in between joins an already
                // finished source and gets the same result.
                _inflight.TryRemove(url, out _);
            }
        }

        /// <summary>
        /// With no URL the whole image folder is deleted, and GetTexture recreates it on its next
        /// call; with a URL only that URL's image and sidecar are removed, and errors are ignored.
        /// </summary>
        public static void ClearCache(string url = null)
        {
            if (string.IsNullOrEmpty(url))
            {
                if (Directory.Exists(_cacheDir)) Directory.Delete(_cacheDir, recursive: true);
                return;
            }

            var basePath = CacheBasePathFor(url);
            TryDelete(basePath + ".png");
            TryDelete(basePath + ".json");
        }

        /// <summary>
        /// Fresh means the sidecar parses and its fetch time is between 0 and maxAge seconds ago;
        /// for example, a 7-day maxAge allows ages 0 through 604800. A future fetch time, a missing
        /// sidecar or a parse error all count as stale.
        /// </summary>
        private static bool IsFresh(string metaPath, TimeSpan? maxAge)
        {
            if (!maxAge.HasValue || !File.Exists(metaPath)) return false;
            try
            {
                var meta = ZJson.DeserializeObject<UnityImageMeta>(File.ReadAllText(metaPath)) ?? throw new InvalidDataException("Missing image cache metadata");
                
                var age = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - meta.fetchedUnix;
                return age >= 0 && age <= (long)maxAge.Value.TotalSeconds;
            }
            catch { return false; }
        }

        /// <summary>
        /// Rewrites only fetchedUnix and keeps the validators; any failure is ignored, and the copy
        /// then stays stale until the next successful fetch.
        /// </summary>
        private static void TryTouchMetaFetched(string metaPath)
        {
            try
            {
                if (!File.Exists(metaPath)) return;
                var meta = ZJson.DeserializeObject<UnityImageMeta>(File.ReadAllText(metaPath)) ?? throw new InvalidDataException("Missing image cache metadata");
                meta.fetchedUnix = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                File.WriteAllText(metaPath, ZJson.SerializeObject(meta));
            }
            catch { /* ignore */ }
        }

        private static void EnsureCacheDir()
        {
            if (!Directory.Exists(_cacheDir)) Directory.CreateDirectory(_cacheDir);
        }

        /// <summary>
        /// Hashing gives a fixed-length, filename-safe name for any URL: the 20 hash bytes become
        /// 40 lowercase hex characters once BitConverter's dashes are removed.
        /// </summary>
        private static string CacheBasePathFor(string url)
        {
            using (var sha1 = SHA1.Create())
            {
                string safe =
                    BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(url)))
                        .Replace("-", "")
                        .ToLowerInvariant();
                return Path.Combine(_cacheDir, safe);
            }
        }

        /// <summary>
        /// Read errors are logged and give null, which callers pass on as their result.
        /// </summary>
        private static Texture2D LoadTextureFromDisk(IZContext context, string path, bool linear)
        {
            try
            {
                var bytes = File.ReadAllBytes(path);
                return LoadTextureFromBytes(context, bytes, linear);
            }
            catch (Exception ex)
            {
                context.Log.Warning("[IMG-CACHE] Failed reading cached image: {msg}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Load image and set pixels into new texture
        /// </summary>
        private static Texture2D LoadTextureFromBytes(IZContext context, byte[] bytes, bool linear)
        {
            Texture2D tex = null;
            try
            {
                // When TryReadPngSize reports a size, an image wider or taller than the device's
                // maximum texture size is skipped before decoding; other bytes go straight to
                // LoadImage.
                var maxTexture = SystemInfo.maxTextureSize;
                if (ScoreEngraver.TryReadPngSize(bytes, out var width, out var height))
                {
                    if (width > maxTexture || height > maxTexture)
                    {
                        context.Log.Warning("[IMG-CACHE] Skipped image {width}x{height} over the texture limit {max}", width, height, maxTexture);
                        return null;
                    }
                }
                // LoadImage replaces the 2x2 size with the decoded image's size.
                tex = new Texture2D(2, 2, TextureFormat.RGBA32, mipChain: true, linear: linear);
                if (!tex.LoadImage(bytes, markNonReadable: false))
                {
                    context.Log.Warning("[IMG-CACHE] Failed to download image because texture decoding failed");
                    UnityEngine.Object.Destroy(tex);
                    return null;
                }
                tex.filterMode = FilterMode.Trilinear;
                tex.wrapMode = TextureWrapMode.Clamp;
                // Mipmaps are rebuilt and the CPU-side copy is released, so the returned texture
                // can't be read back on the CPU.
                tex.Apply(updateMipmaps: true, makeNoLongerReadable: true);
                return tex;
            }
            catch (Exception ex)
            {
                // A partly built texture is destroyed so that a failed decode doesn't leave it
                // behind.
                if (tex != null) UnityEngine.Object.Destroy(tex);
                context.Log.Warning("[IMG-CACHE] Failed to download image because {err}", ex.Message);
                return null;
            }
        }

        private static void TryDelete(string path)
        {
            try { if (File.Exists(path)) File.Delete(path); } catch { }
        }
    }
}
