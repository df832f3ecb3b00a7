namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// One of the rig's skins, and the slot it fills.
    /// </summary>
    public class MascotSkin
    {
        public string Id { get; set; }
        public string Slot { get; set; }
    }
}
