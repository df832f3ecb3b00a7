using System;
using IZ.Core.Utils.Drawing;
namespace Veldetro.Core.Engraving.Engravings.Outline;
public interface IFrameRect {
    /// <summary>
    ///	The frame rectangle of the current engraved item
    /// </summary>
    public ZRect Rect { get; set; }
    public float Baseline    { get; set; }
    /// <summary>
    /// Float tolerance of 0.0001, so a rect whose MinY sits within rounding error of the baseline
    /// still counts as on it.
    /// </summary>
    public bool IsBaseline   => Math.Abs(Rect.MinY - Baseline) < 0.0001;
    /// <summary>
    /// One step equals the rect's full height.
    /// </summary>
    public float BaselineStep => Rect.Height;
}
