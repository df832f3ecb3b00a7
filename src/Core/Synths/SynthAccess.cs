/*
 * Decides which synth sample files a user may read and records which sounds they have placed in
 * synths, within a quota. HeldAssetIds builds the set of sound ids a caller holds. CanReadFile
 * tests one file against that set. ReadableSharedSamples uses both to map shared samples to a
 * readable source file. GrantMemberships checks the quota only when the caller has no live record
 * for the asset, then revives or creates one upload record per synth id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;

namespace Veldetro.Core.Synths {
    // Ownership / quota helpers for synth sample files.
    public static class SynthAccess {
        // ids of sounds this caller holds: their live upload records plus canonical sounds used in their live synths; empty for anon
        public static async Task<HashSet<string>> HeldAssetIds(IZ.Core.Contexts.IZContext context, string uid) {
            // Ordinal comparison makes id matching exact and case-sensitive, and the same comparer
            // is used for every id map here.
            var ids = new HashSet<string>(System.StringComparer.Ordinal);
            
            if (uid != null) {
                var uploads = await context.QueryFor<SynthUpload>(null, DataModelTracking.Full)
                    .Filter(u => u.UserId == uid && u.DeletedAt == null)
                    .Choose(u => u.AssetId)
                    .Distinct()
                    .LoadScalarsAsync<string>(context);
                
                ids.UnionWith(uploads);

                var usedIn = await context.QueryFor<InstrumentSynthSection>(null, DataModelTracking.Full)
                    .Filter(s => s.Synth.UserId == uid && s.Synth.DeletedAt == null && s.SynthFile.CanonicalAssetId != null)
                    .Choose(s => s.SynthFile.CanonicalAssetId)
                    .Distinct()
                    .LoadScalarsAsync<string>(context);

                // Null ids are dropped before merging, so the set holds only real asset ids.
                ids.UnionWith(usedIn.Where(id => id != null).Select(id => id));
            }
            
            return ids;
        }

        // whether `uid` may see/use a sample file: sound held (canonical asset) | shared file | owner | public non-canonical;
        // soft-deleted files never count
        public static bool CanReadFile(InstrumentSynthFile file, string uid, ISet<string> heldAssets) {
            if (file.DeletedAt != null)
                return false;

            // For a canonical file, only the held set decides access; the owner and visibility are
            // ignored. A public canonical file whose asset is not held is still refused.
            if (file.CanonicalAssetId != null)
                return heldAssets.Contains(file.CanonicalAssetId);
            
            // A file with no owner is readable by everyone, including an anonymous caller whose
            // uid is null.
            if (file.UserId == null)
                return true;
            
            if (uid != null && file.UserId == uid)
                return true;
            
            // Anonymous callers and non-owners reach this check and can read the file only if it
            // is public.
            return file.Visibility == SynthVisibility.Public;
        }

        // surface a sound in a synth's editor: upsert the caller's upload record for (synth, asset), reviving a
        // soft-deleted one. Enforces the 50-file / 512 MiB quota when the caller has no live record for the asset.
        public static async Task GrantMemberships(IZ.Core.Contexts.IZContext context, string uid, SynthAsset asset, List<string> synthIds) {
            var existing = await context.QueryFor<SynthUpload>(null, DataModelTracking.Full)
                .Filter(u => u.UserId == uid && u.AssetId == asset.Id)
                .Limit(512)
                .LoadDataModelsAsync();
            
            // The quota applies only when the asset would be newly held. Adding an already-held
            // asset to more synths, or reviving its records while a live one exists, skips both
            // limits.
            if (!existing.Any(u => u.DeletedAt == null)) {
                var held = await context.QueryFor<SynthUpload>(null, DataModelTracking.Full)
                    .Filter(u => u.UserId == uid && u.DeletedAt == null)
                    .Choose(u => u.AssetId)
                    .Distinct()
                    .LoadScalarsAsync<string>(context);
                
                // The count is of distinct live assets, so at 50 the new asset would be the 51st.
                if (held.Count >= 50)
                    throw new System.ArgumentException("You can keep at most 50 uploaded files; remove one first.");
                
                // An empty held list skips the query and counts as 0 bytes.
                var used = held.Count == 0 ? 0L : await context.QueryFor<SynthAsset>(null, DataModelTracking.Full)
                    .Filter(a => held.Contains(a.Id))
                    .LoadLongSumAsync(a => a.ByteLength, context);
                
                // Each live file owned by the caller counts only its bytes not referenced from
                // samples. For example, a 10,000-byte file with 4,000 referenced bytes adds 6,000.
                var refBytes = await context.QueryFor<InstrumentSynthFile>(null, DataModelTracking.Full)
                    .Filter(f => f.UserId == uid && f.DeletedAt == null)
                    .LoadLongSumAsync(f => (f.ByteLength ?? 0L) - (f.ReferencedSampleBytes ?? 0L), context);
                
                // The limit is 536,870,912 bytes. For example, 500 MiB used plus 10 MiB
                // unreferenced plus a 5 MiB asset is 515 MiB, which throws.
                if (used + refBytes + asset.ByteLength > 512L * 1024 * 1024)
                    throw new System.ArgumentException("Your sounds would exceed 512 MiB; remove one first.");
            }
            
            // Keying by synth id lets a synth that already has a record, live or deleted, be
            // revived instead of duplicated.
            var byId = existing.ToDictionary(u => u.SynthId, System.StringComparer.Ordinal);
            var creates = new List<SynthUpload>();
            
            foreach (var id in synthIds) {
                if (byId.TryGetValue(id, out var rec))
                    rec.DeletedAt = null;
                else
                    creates.Add(new SynthUpload { Context = context, Id = ModelId.GenerateId(16), SynthId = id, UserId = uid, AssetId = asset.Id, CreatedAt = IZ.Core.ZEnv.Now });
            }
            
            // New records are added in a single batch, and the call is skipped when there are
            // none.
            if (creates.Count > 0)
                await context.Data.AddAsync(creates.ToArray());
        }

        // which of `samples` the caller may actually read (respecting sound membership + the file's visibility):
        // a shared sample's primary source file is tried first, then its other sources; passing files returned by sample id
        public static async Task<Dictionary<string, InstrumentSynthFile>> ReadableSharedSamples(IZ.Core.Contexts.IZContext context, string uid, IReadOnlyCollection<SoundFontSample> samples) {
            var result = new Dictionary<string, InstrumentSynthFile>(System.StringComparer.Ordinal);
            // Only unowned, non-deleted samples can appear in the result; owned samples are
            // ignored.
            var shared = samples.Where(s => s.UserId == null && s.DeletedAt == null).ToList();
            if (shared.Count == 0)
                return result;

            var held = await HeldAssetIds(context, uid); // file.CanonicalAssetId == held asset <=> sound held

            // Distinct source ids mean each primary file is loaded once, even when several samples
            // share it.
            var primaryIds = shared.Where(s => s.SourceFileId != null).Select(s => s.SourceFileId).Distinct(System.StringComparer.Ordinal).ToList();
            var primaryFiles = primaryIds.Count == 0
                ? new Dictionary<string, InstrumentSynthFile>(System.StringComparer.Ordinal)
                : (await context.QueryFor<InstrumentSynthFile>(null, DataModelTracking.Full)
                    .Filter(f => primaryIds.Contains(f.Id))
                    .LoadDataModelsAsync()).ToDictionary(f => f.Id, System.StringComparer.Ordinal);
            
            foreach (var s in shared)
                if (s.SourceFileId != null && primaryFiles.TryGetValue(s.SourceFileId, out var f) && CanReadFile(f, uid, held))
                    result[s.Id] = f;

            // This covers samples whose primary id is null, whose file was not found, or whose
            // file is unreadable.
            var rest = shared.Where(s => !result.ContainsKey(s.Id)).Select(s => s.Id).ToList();

            if (rest.Count > 0) {
                var heldIds = held.ToList();
                // The filter repeats CanReadFile's rules in the query to limit loaded rows. For
                // example, 3 remaining samples allow max(64, 48) = 64 rows, and 10 allow 160.
                var rows = await context.QueryFor<SoundFontSampleSource>(null, DataModelTracking.Full)
                    .Filter(r => rest.Contains(r.SampleId) 
                        && r.File.DeletedAt == null 
                        && ((r.File.CanonicalAssetId == null && (r.File.UserId == null || r.File.UserId == uid || r.File.Visibility == SynthVisibility.Public))
                        || (r.File.CanonicalAssetId != null && heldIds.Contains(r.File.CanonicalAssetId))))
                    .Limit(System.Math.Max(64, rest.Count * 16)) // bounded extra load
                    .Fetch(r => r.File)
                    .LoadDataModelsAsync();
                
                // The first readable row for each sample, in returned order, wins, and later rows
                // for it are skipped.
                foreach (var r in rows)
                    if (!result.ContainsKey(r.SampleId) && CanReadFile(r.File, uid, held))
                        result[r.SampleId] = r.File;
            }
            
            return result;
        }
    }
}
