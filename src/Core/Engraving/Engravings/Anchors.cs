/*
 * Offsets a point so a box of the given size aligns to the anchor's flags.
 */
namespace Veldetro.Core.Engraving.Engravings;

using IZ.Core.Utils.Drawing;

public static class Anchors {
    public static ZPoint ApplyTo(this Anchor anchor, ZSize size, ZPoint pos = null) {
        var applied = pos ?? new ZPoint(0, 0);

        if (anchor.HasFlag(Anchor.Top))
            applied.Y -= size.Height;

        // Neither Left nor Right centres the box: a width of 40 shifts X by -20.
        if (anchor.HasFlag(Anchor.Right))
            applied.X -= size.Width;
        else if (!anchor.HasFlag(Anchor.Left))
            applied.X -= size.Width / 2;

        return applied;
    }
}
