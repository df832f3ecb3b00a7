namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// A place on the mascot that one skin fills; an optional slot may stay empty.
    /// </summary>
    public class MascotSlot
    {
        public string Id { get; set; }
        public bool Required { get; set; }
    }
}
