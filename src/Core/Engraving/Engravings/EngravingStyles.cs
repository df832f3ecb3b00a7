/*
 * Maps engraving styles to line thickness, cap size, category tests and colour, and colours note
 * shapes by hit, miss and timing.
 */
namespace Veldetro.Core.Engraving.Engravings;

using System;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Themes;

public static class EngravingStyles {
    public const int StaffLineThickness = 9;
    public const int StemLineThickness = 8;
    public const int BeamFlagThickness = 30;

    /// <summary>
    /// Any style not listed gets thickness 1; for example, Beam gives 30 and Debug gives 2.
    /// </summary>
    public static float ToLineThickness(this EngravingStyle style) =>
        style == EngravingStyle.Staff ? StaffLineThickness :
        style == EngravingStyle.Flag || style == EngravingStyle.Beam ? BeamFlagThickness :
        style == EngravingStyle.MeasureLight ? 10 :
        style == EngravingStyle.OctaveChevronThin ? 20 :
        style == EngravingStyle.OctaveChevronThick ? 20 :
        style == EngravingStyle.MeasureHeavy ? 40 :
        style == EngravingStyle.Stem ? StemLineThickness :
        style == EngravingStyle.Tuplet ? 8 :
        style == EngravingStyle.NoteTiming ? 50 :
        style == EngravingStyle.Dynamics ? 10 :
        style == EngravingStyle.Debug || style == EngravingStyle.Debug2 ||
        style == EngravingStyle.Debug3 || style == EngravingStyle.Debug4 ? 2 : 1;

    /// <summary>
    /// Relies on staff-line styles having negative enum values.
    /// </summary>
    public static bool IsStaffLine(this EngravingStyle style) => style < 0;

    /// <summary>
    /// Annotations are the positive values below Shape; zero counts as neither a staff line nor an
    /// annotation.
    /// </summary>
    public static bool IsAnnotation(this EngravingStyle style) => style > 0 && style < EngravingStyle.Shape;

    /// <summary>
    /// Half the line thickness, so Stem's 8 gives a cap of 4.
    /// </summary>
    public static float ToCapSize(this EngravingStyle style) => style.ToLineThickness() / 2f;

    static ZColor ToTimingColor(this EngravingStyle style, GradedObject grade, decimal timing) {
        double error = Grading.ComputeTimingError(grade, timing);
        // NoteTiming draws at alpha 192; other styles draw opaque.
        byte alpha = (byte)(style == EngravingStyle.NoteTiming ? 192 : 255);
        var error_distance = Math.Abs(error);
        // An error within float epsilon counts as exact. Otherwise the colour follows the sign of
        // timing, with a positive value as early. For NoteTiming, alpha fades with the error: an
        // error of 0.5 gives 192 × 0.75 = 144.
        var color = error_distance <= float.Epsilon ? TuneColors.TimingExact.Dark.WithAlpha(alpha) :
                        (timing > 0 ? TuneColors.TimingEarly.Dark : TuneColors.TimingLate.Dark).WithAlpha(
                            style == EngravingStyle.NoteTiming ? (byte)(alpha * (1 - error_distance / 2)) : alpha
                        );
        return color;
    }

    /// <summary>
    /// Debug, ExtraNote and Staff styles have fixed colours. Shape styles of a graded note show a
    /// miss, show attack timing when hit, or are black. Everything else is black.
    /// </summary>
    public static ZColor ToZColor(this EngravingStyle style, GradedObject grade = null) =>
        style == EngravingStyle.Debug ? ZColor.Red :
        style == EngravingStyle.Debug2 ? ZColor.Green :
        style == EngravingStyle.Debug3 ? ZColor.Blue :
        style == EngravingStyle.Debug4 ? ZColor.Purple :
        style == EngravingStyle.ExtraNote ? TuneColors.Miss.WithAlpha(192) :
        style == EngravingStyle.Staff ? TuneColors.Gray.Dark :
        grade is GradedNote note && style >= EngravingStyle.Shape ? note.IsMissed ? TuneColors.Miss :
            note.IsHit ? style.ToTimingColor(grade, grade.TimingAttack) : ZColor.Black : ZColor.Black;
}
