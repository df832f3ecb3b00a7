/*
 * Shows a SongStub as one list row by writing only its title into the row's Label named "name".
 */
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Songs.Seeds.Stubs;
using UnityEngine.UIElements;

namespace Pages.Play.MusicLib.Stubs
{
    public class SongStubItemController : ListItemController<SongStub>
    {
        private readonly Label _nameLabel;

        /// <summary>
        /// The label is looked up once here and reused each time the row renders new data.
        /// </summary>
        public SongStubItemController(IZContext context, VisualElement visualElement) : base(context, visualElement)
        {
            _nameLabel = visualElement.Q<Label>("name");
        }

        public override void RenderData()
        {
            // With no data bound, the label keeps its previous text.
            if (ItemData == null)
            {
                return;
            }

            _nameLabel.text = Item.Title;
        }
    }
}
