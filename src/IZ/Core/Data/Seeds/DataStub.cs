namespace IZ.Core.Data.Seeds
{
    /// <summary>
    /// A piece of seed description that builds part of a model.
    /// </summary>
    public abstract class DataStub
    {
    }
}
