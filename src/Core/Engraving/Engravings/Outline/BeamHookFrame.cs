namespace Veldetro.Core.Engraving.Engravings.Outline
{
    /// <summary>
    /// A <see cref="BeamHook" /> placed in its <see cref="BeamFrame" />; it follows the beam's slope.
    /// </summary>
    internal class BeamHookFrame
    {
        public BeamHook Hook { get; }
        public float Slope { get; }

        public BeamHookFrame(BeamHook hook, float slope)
        {
            Hook = hook;
            Slope = slope;
        }
    }
}
