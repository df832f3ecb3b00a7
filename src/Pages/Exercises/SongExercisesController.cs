/*
 * Shows the selected song's scores that fit the key chosen in a key-signature picker, as a grid of
 * cards. The list is rebuilt on every RenderData and on every key change. A back button returns to
 * the exercises page, and Dispose removes both listeners added in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Components.CardGrid;
using Components.Music;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Sitemap.Exercises;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;
using UnityEngine.UIElements;

namespace Pages.Exercises
{
    /// <summary>
    /// Lists a song's scores in the chosen key as exercise cards.
    /// </summary>
    public class SongExercisesController : TuneUiItemController<SongStub>
    {
        KeySignatureController _keySignatureController;

        readonly ExercisesScreen _exercisesScreen;

        readonly Button _backBtn;

        readonly Label _headerLbl;

        readonly CardGridController<ScoreStub> _scoreSections;

        List<Score> _scores = new List<Score>();

        public SongExercisesController(ExercisesScreen screen, VisualElement root) : base(screen.Context, root)
        {
            _exercisesScreen = screen;
            _backBtn = this.Q<Button>("backBtn");
            _headerLbl = this.Q<Label>("headerLbl");
            _scoreSections = new CardGridController<ScoreStub>(screen, this.Q<ListView>("scores"));
            // The picker starts on the page's default key, so the first render filters by that
            // key.
            _keySignatureController = new KeySignatureController(Context, this.Q<VisualElement>("keySignature"), SongExercisesPage.DefaultKey);
            _keySignatureController.OnKeySignatureChanged.AddListener(OnKeyChange);
            _backBtn.clicked += OnClickedBack;
        }

        void OnClickedBack()
        {
            Navigator.OpenPage<ExercisesPage>();
        }

        public override void RenderData()
        {
            base.RenderData();
            LoadExercises();
        }

        void LoadExercises()
        {
            // Without a song the grid is emptied rather than left showing the previous song's
            // scores.
            _scoreSections.SetItems(ItemData == null
                ? new ScoreStub[0]
                : SongExercisesPage.ScoresInKey(ItemData, _keySignatureController.CurrentKeySignature).ToArray());
            _headerLbl.text = ItemData?.Title ?? "";
            // The back button is shown again on every load.
            VisualElements.SetDisplayHidden(_backBtn, false);
        }

        void OnKeyChange(KeySignature keySignature)
        {
            LoadExercises();
        }

        public override void Dispose()
        {
            base.Dispose();
            // Both handlers are detached after the base dispose, so later key changes or clicks no
            // longer reach this controller.
            _keySignatureController.OnKeySignatureChanged.RemoveListener(OnKeyChange);
            _backBtn.clicked -= OnClickedBack;
        }
    }
}
