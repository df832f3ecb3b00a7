/*
 * Groups mark frames that share one horizontal position; the constructor seeds the list, and the
 * width is the widest frame.
 */
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Engraving.Engravings.Outline;

internal class BeatPosition
{
    public List<MarkFrame> MarkFrames { get; } = new();

    public float XPosition { get; set; }

    public float Width => MarkFrames.Max(mf => mf.Width);

    public BeatPosition(MarkFrame markFrame, float xPosition)
    {
        MarkFrames.Add(markFrame);
        XPosition = xPosition;
    }
}
