/*
 * Shows a Score as one list row by writing its title, plus any subtitle in parentheses, into the
 * row's Label named "name".
 */
using System;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;

namespace Pages.Play.MusicLib.Stubs
{
    public class ScoreItemController : ListItemController<Score>
    {
        private readonly Label _nameLabel;

        public ScoreItemController(IZContext context, VisualElement visualElement) : base(context, visualElement)
        {
            _nameLabel = visualElement.Q<Label>("name");
        }

        public override void RenderData()
        {
            // With no data bound, the label keeps whatever text it had before.
            if (ItemData == null)
            {
                return;
            }

            _nameLabel.text = Item.Title;
            // For example, title "Sonata" and subtitle "Op. 2" give "Sonata (Op. 2)"; a blank
            // subtitle adds nothing.
            if (!String.IsNullOrWhiteSpace(Item.Subtitle))
            {
                _nameLabel.text += $" ({Item.Subtitle})";
            }
        }
    }
}
