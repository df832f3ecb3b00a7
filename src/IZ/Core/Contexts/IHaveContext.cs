namespace IZ.Core.Contexts
{
    public interface IHaveContext
    {
        IZContext Context { get; }
    }
}
