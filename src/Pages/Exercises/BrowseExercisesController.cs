/*
 * Collects every song from the exercise seeds and splits them across two card grids. Songs with an
 * exercise kind go to the portable grid, and songs whose kind is None go to the song grid. Loading
 * happens the first time the page becomes visible, and the filled Songs list is what marks the
 * page as loaded.
 */
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using Veldetro.Core.Sitemap.Exercises;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Seeds.Stubs;
using static Veldetro.Core.TuneLib;
using UnityEngine.UIElements;
using Components.CardGrid;

namespace Pages.Exercises
{
    public class BrowseExercisesController : ExercisesScreenSubPageController<BrowseExercisesPage>
    {
        private readonly CardGridController<SongStub> _portableSections;
        private readonly CardGridController<SongStub> _songSections;

        public List<SongStub> Songs { get; private set; } = new();

        public BrowseExercisesController(ExercisesScreen screen, VisualElement root) : base(screen, root)
        {
            _portableSections = new CardGridController<SongStub>(screen, Q<ListView>("portableSongs"))
            { FitsContent = true };
            _songSections = new CardGridController<SongStub>(screen, Q<ListView>("songs"))
            { FitsContent = true };
        }

        private UniTask LoadExercises()
        {
            var all = ExercisesSeed.All.SelectMany(s => s.Songs).ToList();
            Songs = all;
            // Both grids load at the same time from the same flattened list. Each waits 10 ms and
            // then filters it, so every song lands in exactly one grid.
            return UniTask.WhenAll(
                _portableSections.Load(async () => { await UniTask.Delay(10); return all.Where(s => s.ExerciseKind != ExerciseKind.None).ToList(); }),
                _songSections.Load(async () => { await UniTask.Delay(10); return all.Where(s => s.ExerciseKind == ExerciseKind.None).ToList(); }));
        }

        protected override void OnBecameVisible()
        {
            base.OnBecameVisible();
            // Songs stays empty until the first load, so later visibility changes skip reloading.
            // If the seeds hold no songs, Songs stays empty and the load runs again on every
            // showing.
            if (!Songs.Any()) LoadExercises().Forget();
        }
    }
}
