using System.Collections.Generic;

namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// One mascot: the skin in each slot, its two colours, the animation it rests on and how each
    /// presentation frames it.
    /// </summary>
    public class MascotConfig
    {
        public int SchemaVersion { get; set; } = 1;
        public string Primary { get; set; }
        public string Secondary { get; set; }
        public string DefaultAnimation { get; set; }
        public List<MascotPart> Parts { get; set; } = new List<MascotPart>();
        public List<MascotFrame> Framing { get; set; } = new List<MascotFrame>();

        /// <summary>
        /// The skin of the first part in the slot, or null when no part fills it.
        /// </summary>
        public string SkinFor(string slot) => Parts.Find(p => p.Slot == slot)?.Skin;

        public MascotFrame Frame(MascotPresentation presentation) => Framing.Find(f => f.Presentation == presentation);

        public MascotConfig Copy()
        {
            var ret = new MascotConfig
            {
                SchemaVersion = SchemaVersion,
                Primary = Primary,
                Secondary = Secondary,
                DefaultAnimation = DefaultAnimation,
            };
            foreach (var part in Parts) ret.Parts.Add(new MascotPart { Slot = part.Slot, Skin = part.Skin });
            foreach (var frame in Framing)
                ret.Framing.Add(new MascotFrame { Presentation = frame.Presentation, X = frame.X, Y = frame.Y, W = frame.W, H = frame.H });
            return ret;
        }
    }
}
