/*
 * Declares the browse page of the lessons section, with no behaviour beyond its base.
 */
namespace Veldetro.Core.Sitemap.Lessons
{
  public class BrowseLessonsPage : LessonsSubPage
  {
    public BrowseLessonsPage(LessonsPage sitePage) : base(sitePage) {}
  }
}
