/*
 * Drives one row of the admin synth list: it shows the synth's ItemId and offers delete, promote
 * and play. Delete and promote change PublicOrder locally and have the list re-sort and re-render.
 * They then send SetSynthOrder to the server without awaiting it. Play builds a test synth and
 * steps it through a fixed set of notes, showing each note on the row's label.
 */
using System.Collections.Generic;
using Audio.Synths;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Synths;
using UnityEngine.UIElements;

namespace Pages.Admin
{
    public class SynthTesterItemController : ListItemController<InstrumentSynthesizer>
    {
        private Label _itemId;
        private Button _deleteButton;
        private Button _playButton;
        private Button _promoteButton;
        private SynthTesterListController _controller;

        public SynthTesterItemController(SynthTesterListController context, VisualElement root) : base(context.Context, root)
        {
            _controller = context;
            _itemId = this.Q<Label>("itemId");
            _deleteButton = this.Q<Button>("delete");
            _playButton = this.Q<Button>("play");
            _promoteButton = this.Q<Button>("promote");
            _deleteButton.clicked += OnPressedDelete;
            _playButton.clicked += OnPressedPlay;
            _promoteButton.clicked += OnPressedPromote;
        }

        /// <summary>
        /// The local change and re-render come first, so the list updates at once. The request is
        /// not awaited, so its outcome never reaches the list.
        /// </summary>
        private void SetOrder(short order)
        {
            Item.PublicOrder = order;
            _controller.OnDataChanged();

            ZContexts.BeginRequest<SynthMutation>(Context).SetSynthOrder(Item.Id, order)
                .Execute()
                .Forget();
        }

        private void OnPressedDelete()
        {
            // An order of -1 makes OnDataChanged drop this item, because that method keeps only
            // orders of 0 or more.
            SetOrder(-1);
        }

        private void OnPressedPromote()
        {
            // The sum is an int and is cast back to short. For example, order 3 becomes 4, which
            // sorts this item after the items still at 3.
            SetOrder((short)(Item.PublicOrder + 1));
        }

        private void OnPressedPlay()
        {
            PlayNotes().Forget();
        }

        private async UniTask PlayNotes()
        {
            // Each press creates its own synth, which is disposed after the last note.
            var synth = await Synthesizer.CreateSynth(Tune, "test", Item, 1f);
            foreach (var note in TestNotes)
            {
                _itemId.text = Item.ItemId + ":: " + note;
                synth.PressNote(note, 0, 127);
                // Each note is held for 250 ms, so the seven notes play for about 1.75 s.
                await UniTask.Delay(250);
                synth.ReleaseNote(note, 0);
            }
            _itemId.text = Item.ItemId;
            synth.Dispose();
        }

        /// <summary>
        /// Runs from 0 to 120 in steps of 24, then ends on 127.
        /// </summary>
        private List<int> TestNotes = new()
        {
            0,
            24,
            48,
            72,
            96,
            120,
            127
        };

        public override void RenderData()
        {
            base.RenderData();
            _itemId.text = Item.ItemId;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Unhooks the handlers that the constructor attached.
            _deleteButton.clicked -= OnPressedDelete;
            _playButton.clicked -= OnPressedPlay;
            _promoteButton.clicked -= OnPressedPromote;
        }
    }
}
