/*
 * Binds a ListView to Score items through the shared ListController base, starting with an empty
 * array and passing along the selection callback.
 */
using System;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;

namespace Pages.Play.MusicLib.Stubs
{
    public class ScoreListController : ListController<Score, ScoreItemController>
    {
        public ScoreListController(IZContext context, ListView list, Action<Score> callback)
        :
        base(context, list, callback, Array.Empty<Score>())
        {}

        /// <summary>
        /// Each row element the base creates gets its own ScoreItemController.
        /// </summary>
        protected override ScoreItemController CreateController(VisualElement container)
        {
            return new ScoreItemController(Context, container);
        }
    }
}
