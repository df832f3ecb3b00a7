/*
 * Notehead shapes numbered from Normal at 0 in declaration order; None is a shape member at 17,
 * not the default, and Other closes the list.
 */
namespace Veldetro.Core.Songs.Scores {
  public enum NoteHead {
    Normal,
    ArrowDown,
    ArrowUp,
    BackSlashed,
    CircleDot,
    CircleX,
    Circled,
    Cluster,
    Cross,
    Diamond,
    Do,
    Fa,
    FaUp,
    InvertedTriangle,
    La,
    LeftTriangle,
    Mi,
    None,
    Re,
    Rectangle,
    Slash,
    Slashed,
    So,
    Square,
    Ti,
    Triangle,
    X,
    Other
  }
}
