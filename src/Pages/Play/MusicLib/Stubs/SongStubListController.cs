/*
 * Binds a ListView to SongStub items through the shared ListController base, starting with an
 * empty array and passing along the selection callback.
 */
using System;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Songs.Seeds.Stubs;
using UnityEngine.UIElements;

namespace Pages.Play.MusicLib.Stubs
{
    public class SongStubListController : ListController<SongStub, SongStubItemController>
    {
        public SongStubListController(IZContext context, ListView list, Action<SongStub> callback) :
        base(context, list, callback, Array.Empty<SongStub>())
        {

        }

        /// <summary>
        /// Each row element the base creates gets a SongStubItemController sharing this list's
        /// Context.
        /// </summary>
        protected override SongStubItemController CreateController(VisualElement container)
        {
            return new SongStubItemController(Context, container);
        }
    }
}
