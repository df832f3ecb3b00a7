/*
 * Roots the sheet music section, with an artist level and a score level below it that are built
 * lazily as paths are resolved or search results arrive. Path loading and song search both go
 * through EnsureArtistPage and EnsurePlayPage, so an artist or score that is already registered is
 * reused rather than recreated. The music theory artist page is registered up front.
 */
namespace Veldetro.Core.Sitemap.SheetMusic
{
  using System.Collections.Generic;
  using System.Linq;
  using IZ.Core.Api;
  using IZ.Core.Contexts;
  using IZ.Core.Data;
  using IZ.Core.Utils;
  using Veldetro.Core.Songs;
  using Veldetro.Core.Songs.Args;
  using Veldetro.Core.Songs.SongCredits;


  public class SheetMusicPage : TuneSitePage<SheetMusicSubPage>
  {
    public SheetMusicPage(IZContext context) : base(context, TuneSiteCategory.SheetMusic, "Sheet Music")
    {
      AddSubPage(new ArtistSheetMusicPage(this, WellKnownArtist.MusicTheory));
    }


    /// <summary>
    /// Example: ["music-theory"] yields the artist page, and ["music-theory", "intervals"] yields
    /// the play page below it; components past the second are ignored, and an empty array yields
    /// null.
    /// </summary>
    public override ZTask<SheetMusicSubPage?> LoadSubPageData(params string[] subComponents)
    {
      if(!subComponents.Any())
        return ZTask<SheetMusicSubPage?>.FromResult(null);

      var artistPage = EnsureArtistPage(subComponents[0]);
      if(subComponents.Length < 2)
        return ZTask<SheetMusicSubPage?>.FromResult(artistPage);

      var page = artistPage.EnsurePlayPage(subComponents[1]);
      return ZTask<SheetMusicSubPage?>.FromResult(page);
    }

    public ArtistSheetMusicPage EnsureArtistPage(string artistId)
    {
      var artistPage = SubPages.FirstOrDefault(p => p.PathComponent == artistId) as ArtistSheetMusicPage;
      if(artistPage is null)
      {
        // An id absent from the seed leaves artist null, but the page still takes its path from
        // artistId.
        var artist = TuneLib.ArtistSeed.All.FirstOrDefault(a => a.ItemId == artistId)?.Data;

        AddSubPage(artistPage = new ArtistSheetMusicPage(this, artistId, artist!));
      }

      return artistPage;
    }

    public async ZTask<List<Song>> SearchSongs(SearchSongsArgs args)
    {
      var songs = await ZContexts.BeginRequest<SongsQuery>(Context).SearchSongs(args)
        .Execute("Lite");

      foreach(var song in songs)
      {
        foreach(var score in song.Scores)
        {
          // Scores missing either slug cannot form a page path and are skipped.
          if(score.ArtistSlug is null || score.Slug is null)
            continue;

          var artistPage = EnsureArtistPage(score.ArtistSlug);
          artistPage.EnsurePlayPage(score.Slug);
        }
      }

      // Only songs with a sheet music path are returned, even though pages were registered above
      // for every score with both slugs.
      return songs.Where(s => s.GetSheetMusicPath() is not null).ToList();
    }
  }



  public class SheetMusicSubPage : TuneSubPage
  {
    public SheetMusicSubPage(TuneSitePage sitePage, TuneSubPage? parent = null) : base(sitePage, parent)
    {
    }


    protected override string SubPageSuffix => "SheetMusicPage";
  }


  public abstract class SheetMusicSubPage<TData> : SheetMusicSubPage
    where TData : IItemizable
  {
    public TData Data;


    /// <summary>
    /// Nests under an existing sub page and shares its site page.
    /// </summary>
    protected SheetMusicSubPage(SheetMusicSubPage subPage, TData data) : base(subPage.SitePage, subPage) => Data = data;

    /// <summary>
    ///   A sheet music page directly below the site page, whose data may not be loaded.
    /// </summary>
    protected SheetMusicSubPage(SheetMusicPage page, TData? data) : base(page, null)
    {
      // May store null, in which case PathComponent falls back to an empty string.
      Data = data!;
    }

    public override string PathComponent => Data?.ItemId ?? "";
  }
}
