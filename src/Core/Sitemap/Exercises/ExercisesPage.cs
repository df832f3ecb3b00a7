/*
 * Builds the Exercises area. The root page registers all of its children when it is constructed,
 * and the generic base takes each child's URL segment from its data item.
 */
using System.Linq;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Seeds;
using Veldetro.Core.Songs.Seeds.Stubs;

namespace Veldetro.Core.Sitemap.Exercises;

public class ExercisesPage : TuneSitePage<ExercisesSubPage>
{
    public ExercisesPage(IZContext context) : base(context, TuneSiteCategory.Exercises, "Exercises",
        description: "Scale and triad chord exercises in every major and minor key. Chordzy grades each note from your MIDI keyboard, one hand at a time, then both.")
    {
        // The browse page is registered first. After it comes one song page per song, flattened by
        // SelectMany across every exercise seed.
        AddSubPage(new BrowseExercisesPage(this));
        foreach (var song in TuneLib.ExercisesSeed.All.SelectMany(e => e.Songs))
            AddSubPage(new SongExercisesPage(this, song));
    }
}

// Base for pages nested under the Exercises (practice) area.
public abstract class ExercisesSubPage : TuneSubPage
{
    protected override string SubPageSuffix => "ExercisesPage";

    protected ExercisesSubPage(TuneSitePage sitePage, TuneSubPage parent = null) : base(sitePage, parent) { }
}

public abstract class ExercisesSubPage<TData> : ExercisesSubPage where TData : IZ.Core.Data.IItemizable
{
    public TData Data;

    /// <summary>
    /// Uses the whole item id as the segment, unlike the lessons pages, which keep only the part
    /// after the last slash.
    /// </summary>
    public override string PathComponent => Data.ItemId;

    protected ExercisesSubPage(ExercisesSubPage subPage, TData data) : base(subPage.SitePage, subPage) { Data = data; }
    protected ExercisesSubPage(ExercisesPage subPage, TData data) : base(subPage, null) { Data = data; }
}
