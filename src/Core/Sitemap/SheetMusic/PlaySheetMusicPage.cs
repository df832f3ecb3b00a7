namespace Veldetro.Core.Sitemap.SheetMusic
{
  using IZ.Core.Contexts;
  using Veldetro.Core.Songs.Scores;


  /// <summary>
  /// Page for one score under an artist page; its path component is the score slug.
  /// </summary>
  public class PlaySheetMusicPage : SheetMusicSubPage<Score>
  {
    private string _path;

    public ArtistSheetMusicPage ArtistPage { get; private set; }


    public PlaySheetMusicPage(ArtistSheetMusicPage subPage, Score score) : base(subPage, score)
    {
      ArtistPage = subPage;
      // A score without a slug gets an empty path component.
      _path = score.Slug ?? "";
    }

    /// <summary>
    ///   A page for a score that is not loaded; only its slug is known.
    /// </summary>
    public PlaySheetMusicPage(ArtistSheetMusicPage subPage, string scoreSlug) : base(subPage, (Score?)null)
    {
      ArtistPage = subPage;
      _path = scoreSlug;
    }

    public override string PathComponent => _path;
  }
}
