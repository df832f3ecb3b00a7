/*
 * Shows a list of scores that starts empty; the selection callback is handed to the ListController
 * base. Each row gets a ScoreSelectionController, which finds its "name" label once and fills it
 * with the score's title on render.
 */
using Lib.Behaviours;
using System;
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;
using IZ.Core.Contexts;

namespace Pages.Account.UserSettings.Lists
{
    public class ScoreListController : ListController<Score, ScoreSelectionController>
    {
        public ScoreListController(IZContext context, ListView list,
            Action<Score> callback) :
            base(context, list,
                callback, new Score[] { }) { }

        protected override ScoreSelectionController CreateController(VisualElement container) => new(Context, container);
    }

    public class ScoreSelectionController : ListItemController<Score>
    {
        readonly Label _nameLabel;

        public ScoreSelectionController(IZContext context, VisualElement visualElement) : base(context, visualElement)
        {
            _nameLabel = visualElement.Q<Label>("name");
        }

        public override void RenderData()
        {
            // A row with no bound data keeps its current label text.
            if (ItemData == null) return;
            _nameLabel.text = Item.Title;
        }
    }
}
