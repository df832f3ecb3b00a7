/*
 * Runs the exercise catalog screen and provides a base class for its detail panels. InflateUI
 * builds five controllers from named elements in the layout, and SetCurrentSubPageVisible later
 * shows one of them based on the sub page type and the song's exercise kind. Picking a song card
 * navigates to that song's exercise page, or back to browse when the song is null, and then
 * re-renders. Picking a score card starts playback. The base class keeps a typed reference to the
 * screen and can rewrap a controller's existing root content in a scrolling card that also shows a
 * title and an introduction.
 */
using System.Linq;
using Components.CardGrid;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Analytics;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Exercises;
using static Veldetro.Core.Sitemap.HubScreens;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Seeds;
using Veldetro.Core.Songs.Seeds.Stubs;
using UnityEngine.UIElements;

namespace Pages.Exercises;

/// <summary>
/// Full screen for the exercise catalog: a browse view plus detail
/// controllers. Rhythm, ear-training and other special exercise kinds route
/// to their own detail controllers; regular songs use SongExercisesController.
/// </summary>
public class ExercisesScreen
  : TuneScreen<ExercisesSubPage>, IDataControllerFactory<SongStub, CardItemController<SongStub>>,
    IDataControllerFactory<ScoreStub, CardItemController<ScoreStub>>
{
  /// <summary>
  /// These are assigned only in InflateUI. SetCurrentSubPageVisible dereferences all of them, so
  /// InflateUI must run before any sub page is shown.
  /// </summary>
  private BrowseExercisesController _browseExercisesController;
  private SongExercisesController _songExercisesController;
  private SightReadingController _sightReadingController;
  private EarTrainingController _earTrainingController;
  private RhythmTrainingController _rhythmTrainingController;

  public override TuneSitePage<ExercisesSubPage> SitePage
    => Tune.Sitemap.GetPage<ExercisesPage>();

  /// <summary>
  /// The screen acts as the card factory. Song cards call back into OnSelectedSong, and score cards
  /// call back into OnSelectedScore.
  /// </summary>
  public CardItemController<SongStub> CreateController(SongStub data)
    => new(Context, data, OnSelectedSong);

  public CardItemController<ScoreStub> CreateController(ScoreStub data)
    => new(Context, data, OnSelectedScore);

  protected override void SetCurrentSubPageVisible(TuneDeepLink deepLink)
  {
    // Every branch sets all five visibility flags so that no panel from the previous sub page
    // stays on screen.
    if (SubPage is SongExercisesPage song)
    {
      // Rhythm and ear training must be tested before the generic non-Regular check below.
      // Otherwise they would fall through to the sight-reading controller.
      if (song.Data.ExerciseKind == ExerciseKind.RhythmTraining)
      {
        _rhythmTrainingController.ItemData = song.Data;
        _rhythmTrainingController.IsVisible = true;
        _earTrainingController.IsVisible = false;
        _sightReadingController.IsVisible = false;
        _songExercisesController.IsVisible = false;
        _browseExercisesController.IsVisible = false;
      }
      else if (song.Data.ExerciseKind == ExerciseKind.EarTraining)
      {
        _earTrainingController.ItemData = song.Data;
        // Ear training and sight reading receive the launch query string. With a null deep link,
        // the ?. operator passes null instead.
        _earTrainingController.ApplyLaunch(deepLink?.QueryString);
        _earTrainingController.IsVisible = true;
        _rhythmTrainingController.IsVisible = false;
        _sightReadingController.IsVisible = false;
        _songExercisesController.IsVisible = false;
        _browseExercisesController.IsVisible = false;
      }
      else if (song.Data.ExerciseKind != ExerciseKind.Regular)
      {
        _sightReadingController.ItemData = song.Data;
        _sightReadingController.ApplyLaunch(deepLink?.QueryString);
        _sightReadingController.IsVisible = true;
        _earTrainingController.IsVisible = false;
        _rhythmTrainingController.IsVisible = false;
        _songExercisesController.IsVisible = false;
        _browseExercisesController.IsVisible = false;
      }
      else
      {
        _songExercisesController.ItemData = song.Data;
        _songExercisesController.IsVisible = true;
        _sightReadingController.IsVisible = false;
        _earTrainingController.IsVisible = false;
        _rhythmTrainingController.IsVisible = false;
        _browseExercisesController.IsVisible = false;
      }
    }
    else if (SubPage is null or BrowseExercisesPage)
    {
      _songExercisesController.IsVisible = false;
      _sightReadingController.IsVisible = false;
      _earTrainingController.IsVisible = false;
      _rhythmTrainingController.IsVisible = false;
      _browseExercisesController.IsVisible = true;
    }
    else
    {
      // Any other sub page type leaves every visibility flag unchanged and only logs its type
      // name.
      ZContexts.Warning(Log, "[EXERCISES] handle sub page: {type}", SubPage.GetType().Name);
    }
  }
  
  protected override void InflateUI()
  {
    var exercisesView = Q<VisualElement>("browseExercises");
    // This title is a literal, while the other three labels come from HubScreens.
    exercisesView.Q<Label>("noInstrumentTitle").text = "No Instrument Required";
    exercisesView.Q<Label>("noInstrumentSubtitle").text = NoInstrumentRequired.Subtitle;
    exercisesView.Q<Label>("pianoTitle").text = Veldetro.Core.Sitemap.HubScreens.Exercises.Title;
    exercisesView.Q<Label>("pianoSubtitle").text = Veldetro.Core.Sitemap.HubScreens.Exercises.Subtitle;
    _browseExercisesController = AddController(new BrowseExercisesController(this, exercisesView));
    _songExercisesController = AddController(new SongExercisesController(this, Q<VisualElement>("playExercises")));
    _sightReadingController = AddController(new SightReadingController(this, Q<VisualElement>("sightReading")));
    _earTrainingController = AddController(new EarTrainingController(this, Q<VisualElement>("earTraining")));
    _rhythmTrainingController = AddController(new RhythmTrainingController(this, Q<VisualElement>("rhythmTraining")));
    // Of the five controllers, only the browse controller is registered as a sub page here.
    AddSubPage(_browseExercisesController);
  }
  
  private void OnSelectedScore(ScoreStub score)
    => PlayPlayableId(score.Id).Forget();

  protected override async UniTask<TuneSubPage> GetSubPage(TuneDeepLink link)
    => await base.GetSubPage(link);

  private void OnSelectedSong(SongStub song)
  {
    if (song != null)
    {
      // Analytics are recorded only when a current analytics instance exists.
      TuneAnalytics.Current?.CtaSelect($"exercises/{song.Id}");
      Navigator.OpenPage<ExercisesPage, SongExercisesPage>(song.Id);
    }
    else
    {
      // A null song returns to the exercises page with no sub page, which shows the browse view.
      Navigator.OpenPage<ExercisesPage>();
    }

    // RenderData runs after either navigation.
    RenderData();
  }
}

// Base for the screen's detail controllers. ComposePortable rebuilds the root
// as a single scrolling card holding the exercise and its introduction.
public abstract class ExercisesScreenSubPageController<T> : TuneScreenSubPageController<T>
  where T : ExercisesSubPage
{
  public readonly ExercisesScreen ExercisesScreen;

  protected ExercisesScreenSubPageController(ExercisesScreen screen, VisualElement root) : base(screen, root)
  {
    ExercisesScreen = screen;
  }

  /// <summary>
  /// Children are first copied into a list because Clear detaches them from Root. They are then
  /// moved into the exercise slot, so the controller's existing layout survives inside the card. A
  /// second call would wrap the first scroll view inside a new card.
  /// </summary>
  protected void ComposePortable(ExerciseDefinition definition)
  {
    var children = Root.Children().ToList();
    Root.Clear();
    var scroll = new ScrollView(ScrollViewMode.Vertical) { name = "portableContent" };
    scroll.horizontalScrollerVisibility = ScrollerVisibility.Hidden;
    scroll.style.flexGrow = 1f;
    scroll.style.width = Length.Percent(100);
    var panel = new VisualElement { name = "portableCard" };
    panel.AddToClassList("card");
    panel.style.width = Length.Percent(100);
    var title = new Label(definition.PageTitle) { name = "portableTitle" };
    title.AddToClassList("title");
    title.AddToClassList("h1");
    panel.Add(title);
    var subtitle = new Label("No instrument required") { name = "portableSubtitle" };
    subtitle.AddToClassList("subtitle");
    panel.Add(subtitle);
    var exerciseSlot = new VisualElement { name = "portableExercise" };
    foreach (var child in children)
    {
      exerciseSlot.Add(child);
    }

    panel.Add(exerciseSlot);
    var introduction = new VisualElement { name = "portableIntroduction" };
    // Each introduction line becomes its own wrapping Label. An empty introduction leaves this
    // container empty.
    foreach (var line in definition.Introduction)
    {
      var text = new Label(line);
      text.style.whiteSpace = WhiteSpace.Normal;
      text.AddToClassList("marginTopLg");
      introduction.Add(text);
    }

    panel.Add(introduction);
    scroll.Add(panel);
    Root.Add(scroll);
  }
}
