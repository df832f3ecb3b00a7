/*
 * Builds seed stubs for artists from WellKnownArtist.List, one per distinct id. When ids repeat,
 * the first entry wins and each later one is logged and skipped. After a stub updates its model,
 * it links the stored artist and its well-known entry both ways.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Veldetro.Core.Songs.SongCredits
{
    public class ArtistSeed : DataSeed<Artist, ArtistStub>
    {
        private List<ArtistStub>? _artists;

        /// <summary>
        /// Built once on first access, then reused.
        /// </summary>
        public List<ArtistStub> All => _artists ?? (_artists = Load());

        private List<ArtistStub> Load()
        {
            Dictionary<string, ArtistStub> d = new Dictionary<string, ArtistStub>();

            foreach (WellKnownArtist wk in WellKnownArtist.List)
            {
                // With ids A, B, A, the list yields A and B, and one warning is logged for the
                // second A.
                if (d.ContainsKey(wk.Id))
                {
                    ZContexts.Warning(Log, "[ARTIST] duplicate id: " + wk.Id);
                    continue;
                }

                d[wk.Id] = new ArtistStub(new Artist(Context, wk));
            }

            return d.Values.ToList();
        }

        protected override Task<List<ArtistStub>> GetStubs() => Task.FromResult(All.ToList());
    }

    public class ArtistStub : DataStubId<Artist>
    {
        public ArtistStub(Artist credit)
            : base(credit)
        {
        }

        protected override async Task UpdateDataModel(IZContext context, Artist data, bool isInsert)
        {
            await base.UpdateDataModel(context, data, isInsert);

            // If no well-known entry shares the stub's id, the model keeps no source link.
            WellKnownArtist? stubSa = WellKnownArtist.List.FirstOrDefault(wka => wka.Id == StubData.Id);

            if (stubSa == null)
                return;

            Data.SourceArtist = stubSa;

            // Points the well-known entry at the model instance that was just updated, not at the
            // one built during Load.
            stubSa.Artist = Data;
        }
    }
}
