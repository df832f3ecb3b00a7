namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// The skin a config puts in one slot.
    /// </summary>
    public class MascotPart
    {
        public string Slot { get; set; }
        public string Skin { get; set; }
    }
}
