using System.Collections.Generic;

namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// What the rig offers: its slots, the skins that fill them, the palettes and the animations.
    /// </summary>
    public class MascotCatalog
    {
        public List<MascotSlot> Slots { get; set; } = new List<MascotSlot>();
        public List<MascotSkin> Skins { get; set; } = new List<MascotSkin>();
        public List<MascotPalette> Palettes { get; set; } = new List<MascotPalette>();
        public List<MascotAnimation> Animations { get; set; } = new List<MascotAnimation>();

        public MascotSkin Skin(string id) => Skins.Find(s => s.Id == id);

        public MascotAnimation Animation(string id) => Animations.Find(a => a.Id == id);
    }
}
