using System.Linq;
using UnityEngine;

namespace Pages.Exercises
{
    public partial class SightReadingController
    {
        /// <summary>
        /// Marks the note heads of the current target's mark on the first rendered page that shows
        /// them; a finished round, or a mark on no page, clears the marking.
        /// </summary>
        void HighlightTarget()
        {
            if (_game == null || _musicStage == null) return;
            if (_game.RoundComplete)
            {
                _music.Highlight(-1, System.Array.Empty<Rect>());
                return;
            }
            var markId = _game.Current.MarkId;
            var mark = ReadingPart()?.Staves
                .SelectMany(s => s.Measures)
                .SelectMany(m => m.Marks)
                .FirstOrDefault(m => m.Id.ToString() == markId);
            var heads = mark?.Notes.Select(n => n.GetScoreUuid()).ToList() ?? new System.Collections.Generic.List<string>();
            var page = _musicStage.Pages.FirstOrDefault(p => heads.Any(p.NoteHeads.ContainsKey));
            if (page == null)
            {
                _music.Highlight(-1, System.Array.Empty<Rect>());
                return;
            }
            _music.Highlight(page.Index, heads.Where(page.NoteHeads.ContainsKey).Select(h => page.NoteHeads[h]));
        }
    }
}
