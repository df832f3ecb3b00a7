/*
 * Loads the lesson list into a card grid only the first time the page becomes visible, using the
 * lessons field as the loaded flag.
 */
using System.Collections.Generic;
using Components.CardGrid;
using Cysharp.Threading.Tasks;
using Veldetro.Core.Lessons;
using Veldetro.Core.Sitemap.Lessons;
using UnityEngine.UIElements;

#nullable enable

namespace Pages.Lessons
{
    public class BrowseLessonsController : LessonsScreenSubPageController<BrowseLessonsPage>
    {
        private readonly CardGridController<Lesson> _lessonSections;

        private List<Lesson>? _lessons;

        public BrowseLessonsController(LessonsScreen screen, VisualElement root)
            : base(screen, root)
        {
            _lessonSections = new CardGridController<Lesson>(screen, Q<ListView>("lessons"));
        }

        protected override void OnBecameVisible()
        {
            base.OnBecameVisible();
            if (_lessons == null)
            {
                LoadLessons().Forget();
            }
        }

        private UniTask LoadLessons()
        {
            // Set before the fetch so that a second visibility change during loading sees a
            // non-null list and does not start another load.
            _lessons = new List<Lesson>();
            return _lessonSections.Load(async () => _lessons = await LessonsScreen.LessonsPage.LoadLessonList());
        }
    }
}
