/*
 * Seed stub for one diagram note. Its id is the parent stub's ItemId, a hyphen, then the note's
 * short string.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs.Diagrams.Seeds
{
    public class DiagramNoteStub : DataStubId<DiagramNote>
    {
        public NoteDisplay Note { get; private set; }

        public DiagramNoteStub(DiagramStub diagram, string note) : base(diagram.ItemId + "-" + note)
        {
            Note = NoteDisplay.FromShortString(note);
        }

        protected override Task UpdateDataModel(IZContext context, DiagramNote dbData, bool isInsert)
        {
            // Assigning through NoteDisplay also writes the packed Display value.
            dbData.NoteDisplay = Note;
            return Task.CompletedTask;
        }
    }
}
