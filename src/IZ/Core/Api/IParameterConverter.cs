namespace IZ.Core.Api
{
    /// <summary>
    /// Converts request parameters; a client that asks for none gets its parameters as they are.
    /// </summary>
    public interface IParameterConverter
    {
    }
}
