/*
 * Forwards the site page and parent to its exercises base and adds nothing else.
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Exercises;

public class BrowseExercisesPage : ExercisesSubPage
{
    public BrowseExercisesPage(TuneSitePage sitePage, TuneSubPage parent = null) : base(sitePage, parent)
    {
    }
}
