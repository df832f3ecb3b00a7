/*
 * Note flags stored as ulong bits, one per notation trait, exposed through INoteFlag.Flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores {
  public interface INoteFlag {
    NoteFlag Flags { get; set; }
  }

  [Flags]
  public enum NoteFlag : ulong {
    None = 0,
    Chord = 0x1,

    [ApiDocs("Grace note with a slash")]
    Acciacatura = 0x2,

    [ApiDocs("Grace note with NO slash")]
    Appoggiatura = 0x4,
    Cue = 0x8,

    /// <summary>
    /// StemUp and StemDown are separate bits, so a value may carry neither, either or both.
    /// </summary>
    StemUp = 0x10,
    StemDown = 0x20,
    Rest = 0x40,

    /// <summary>
    /// Tie start and tie stop are separate bits, so one note can hold both.
    /// </summary>
    TieStart = 0x80,
    TieStop = 0x100,
    TieLetRing = 0x200,
    NoteHeadParenthesis = 0x400,

    NoteHeadFilled = 0x800,
    NoteHeadEmpty = 0x1000,
    Unpitched = 0x2000,
  }
}
