
/*
 * Adds an extension on IFingerableNote that counts a note as a pivot only when it is both the
 * first and the final note.
 */
namespace Veldetro.Core.Skills.Techniques;
//
// ****************************************************************************
//
public static class Fingering
{
	public static bool IsPivotNote(this IFingerableNote note) => note.IsFirstNote && note.IsFinalNote;
}
//
// ============================================================================
