namespace Veldetro.Core.Engraving.Engravings.Outline
{
    /// <summary>
    /// A partial beam on one chord of a chain, at a beam level, pointing forward or backward.
    /// </summary>
    internal class BeamHook
    {
        public int Level { get; }
        public int Index { get; }
        public HookDir Dir { get; }

        public BeamHook(int level, int index, HookDir dir)
        {
            Level = level;
            Index = index;
            Dir = dir;
        }
    }
}
