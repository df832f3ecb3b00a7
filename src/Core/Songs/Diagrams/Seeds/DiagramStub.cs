/*
 * Seeds a diagram from its metadata. The constructor derives the id by slugifying the title after
 * spelling flat and sharp signs as words, and it parses the key, the space-separated notes and the
 * style names. UpdateDataModel copies these onto the database entity, upserting each note stub
 * against the stored note with the same id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Files;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Diagrams.Seeds
{
	public class DiagramStub : DataStubId<Diagram>
	{
		public KeySignature Key { get; private set; }
		public DiagramStyle Style { get; set; }
		public List<DiagramNoteStub> Notes { get; } = new List<DiagramNoteStub>();
		DiagramMeta _meta;

		/// <summary>
		/// The accidental signs are spelled out before slugifying, so they survive as "Flat" and
		/// "Sharp" in the id.
		/// </summary>
		public DiagramStub(DiagramMeta meta) : base(IZ.Core.Utils.StringUtils.Slugify(meta.Title.Replace(Unicode.AccidentalFlat, " Flat").Replace(Unicode.AccidentalSharp, " Sharp")), null)
		{
			_meta = meta;
			Key = new KeySignature(meta.Key);
			List<string> notes = meta.Notes.Split(" ").Select(n => n.Trim()).ToList();
			for (int i = 0; i < notes.Count; i++)
			{
				Notes.Add(new DiagramNoteStub(this, notes[i]));
			}
			foreach (string s in _meta.Styles)
			{
				// Style names are parsed case-insensitively and OR'd together as flags. A name
				// that is not a DiagramStyle makes Enum.Parse throw.
				Style |= Enum.Parse<DiagramStyle>(s, true);
			}
		}

		protected override async Task UpdateDataModel(IZContext context, Diagram dbData, bool isInsert)
		{
			dbData.Title = _meta.Title;
			dbData.Caption = DataFile.FitCaption(_meta.Caption);
			dbData.KeySignature = Key;
			List<DiagramNote> newNotes = new List<DiagramNote>();
			foreach (DiagramNoteStub note in Notes)
			{
				// The stored note with a matching id is updated, and null leads to an insert.
				// Assigning the new list afterwards drops stored notes that have no stub.
				newNotes.Add(await note.Upsert(context, dbData.Notes.FirstOrDefault(n => n.Id == note.ItemId), null));
			}
			dbData.Notes = newNotes;
			// A diagram whose metadata lists no styles is stored as Piano.
			dbData.Styles = Style == DiagramStyle.None ? DiagramStyle.Piano : Style;
		}
	}
}
