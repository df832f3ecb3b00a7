/*
 * Hosts the lessons area, switching between a browse list and a single-lesson view according to
 * the current sub page. GetSubPage resolves deep links. A link with fewer than two parts, or whose
 * second part is the browse page's path component, gives no sub page, and that shows the browse
 * view; any other link is loaded through the lessons page from its second part onward.
 * SetCurrentSubPageVisible then loads the preview, a given step or the completion view into the
 * lesson controller. The handlers use the controllers that InflateUI creates, so it has to run
 * first.
 */
using System;
using System.Linq;
using Components.CardGrid;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using IZ.Core.Contexts;
using Veldetro.Core.Sitemap.Lessons;
using IZ.Core.Navigation;
using IZ.Core.Observability;
using IZ.Core.Utils;
using Veldetro.Core.Analytics;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Lessons;
using Veldetro.Core.Sitemap;
using UnityEngine.UIElements;

namespace Pages.Lessons
{
    /// <summary>
    /// Also builds the lesson cards; selecting a card opens its lesson by deep link.
    /// </summary>
    public class LessonsScreen : TuneScreen<LessonsSubPage>, IDataControllerFactory<Lesson, CardItemController<Lesson>>
    {
        private BrowseLessonsController _browseLessonsController;
        private LessonController _lessonController;

        public override Func<GradedAttempt, ZTask<string>> CaptureAttemptCtaOutcome(UserScoreSession session)
        {
            // Null while InflateUI has not yet created the lesson controller.
            return _lessonController?.CaptureAttemptCtaOutcome(session);
        }

        public override TuneSitePage<LessonsSubPage> SitePage => LessonsPage;
        public LessonsPage LessonsPage => Tune.Sitemap.GetPage<LessonsPage>();

        // MARK: IDataControllerFactory
        public CardItemController<Lesson> CreateController(Lesson data)
        {
            return new CardItemController<Lesson>(Context, data, OnSelectedLesson);
        }

        public override TuneDeepLink GetCurrentDeepLink()
        {
            // Only a play-step sub page asks the lesson controller for a link. In any other case,
            // or when that call returns null, the screen's default link is used.
            return (SubPage is PlayStepLessonsPage ? _lessonController.GetCurrentDeepLink() : null) ?? base.GetCurrentDeepLink();
        }

        private void OnSelectedLesson(Lesson item)
        {
            TuneAnalytics.Current?.CtaSelect(item.GetPath());
            // Selecting a card goes through the navigator instead of showing the lesson directly.
            // The lesson then opens through GetSubPage and SetCurrentSubPageVisible like any other
            // link.
            Tune.Navigator.OpenDeepLink(TuneDeepLink.FromPath(Context, item.GetPath()));
        }
        
        protected override async UniTask<TuneSubPage> GetSubPage(TuneDeepLink link)
        {
            if (link.Parts.Length < 2 || link.Parts[1] == LessonsPage.GetSubPage<BrowseLessonsPage>().PathComponent)
            {
                return null;
            }

            // Drops the first part, so a link with parts A, B, C loads with B, C.
            string[] subLinkParts = link.Parts.Skip(1).ToArray();
            return await LessonsPage.LoadSubPageData(subLinkParts);
        }

        protected override void InflateUI()
        {
            var browseLessonsScreen = this.Q<VisualElement>("browseLessons");
            browseLessonsScreen.Q<Label>("title").text = Veldetro.Core.Sitemap.HubScreens.Lessons.Title;
            browseLessonsScreen.Q<Label>("subtitle").text = Veldetro.Core.Sitemap.HubScreens.Lessons.Subtitle;
            _browseLessonsController =
                AddController(new BrowseLessonsController(this, browseLessonsScreen));

            var lessonScreen = this.Q<VisualElement>("lesson");
            _lessonController = AddController(new LessonController(this, lessonScreen));
        }

        private void ShowLesson(Lesson item, string loadStepId)
        {
            _lessonController.ItemData = item;
            // A null step id loads the lesson without a chosen step, as in the preview case. The
            // load is not awaited, so visibility switches before it finishes.
            _lessonController.LoadStep(loadStepId, true, false, false).Forget();
            _lessonController.IsVisible = true;
            _browseLessonsController.IsVisible = false;
        }

        public void JoinLesson()
        {
            // Acts only while the lesson view is showing a lesson; otherwise it logs a warning and
            // returns.
            if (!_lessonController.IsVisible || _lessonController.ItemData == null)
            {
                ZContexts.Warning(Log, "[LESSON] lesson not visible {data}", _lessonController.ItemData);
                return;
            }

            ZContexts.Information(Log, "[LESSON] joining {id}", _lessonController.ItemData.Id);
            _lessonController.Start();
        }

        protected override void SetCurrentSubPageVisible(TuneDeepLink deepLink)
        {
            switch (SubPage)
            {
                case PreviewLessonsPage page:
                    ShowLesson(page.Data, null);
                    break;
                case PlayStepLessonsPage page:
                    ShowLesson(page.Lesson, page.Data.Id);
                    break;
                case LessonCompletePage page:
                    // Same as ShowLesson with no step id, except that the third LoadStep argument
                    // is true here.
                    _lessonController.ItemData = page.Data;
                    _lessonController.LoadStep(null, true, true, false).Forget();
                    _lessonController.IsVisible = true;
                    _browseLessonsController.IsVisible = false;
                    break;
                default:
                    // A null sub page is the browse case from GetSubPage. Any other unhandled type
                    // is only logged and leaves visibility as it was.
                    if (SubPage == null)
                    {
                        _lessonController.IsVisible = false;
                        _browseLessonsController.IsVisible = true;
                    }
                    else
                    {
                        ZContexts.Warning(Log, "[LESSONS] handle sub page: {type}", SubPage.GetType().Name);
                    }
                    break;
            }
        }
    }
    
    /// <summary>
    /// Base for sub-page controllers that need the owning screen as a LessonsScreen, which it keeps
    /// in a public field.
    /// </summary>
    public class LessonsScreenSubPageController<T> : TuneScreenSubPageController<T>
        where T : LessonsSubPage
    {
        public readonly LessonsScreen LessonsScreen;

        protected LessonsScreenSubPageController(LessonsScreen screen, VisualElement root) : base(screen, root)
        {
            LessonsScreen = screen;
        }
    }
}
