/*
 * Represents one artist's sheet music page, whose path segment is either an explicit path or the
 * artist's id; play pages for score slugs are found or created on demand.
 */
namespace Veldetro.Core.Sitemap.SheetMusic
{
  using System.Linq;
  using IZ.Core.Contexts;
  using Veldetro.Core.Songs.SongCredits;


  public class ArtistSheetMusicPage : SheetMusicSubPage<IIAmArtist>
  {
    private string _path;

    /// <summary>
    /// Reuses a child whose path component matches the slug; otherwise it adds a new play page that
    /// has no score loaded.
    /// </summary>
    public PlaySheetMusicPage EnsurePlayPage(string slug)
    {
      var playPage = SubPages.FirstOrDefault(p => p.PathComponent == slug) as PlaySheetMusicPage;
      if(playPage is null)
        AddSubPage(playPage = new PlaySheetMusicPage(this, slug));

      return playPage;
    }


    public ArtistSheetMusicPage(SheetMusicPage page, string path, IIAmArtist data) : base(page, data)
      => _path = path;

    public ArtistSheetMusicPage(SheetMusicPage page, IIAmArtist data) : base(page, data)
      => _path = data.Id;

    public override string PathComponent => _path!;
  }
}
