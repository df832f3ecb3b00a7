namespace IZ.Core.Observability
{
    /// <summary>
    /// Marks an object that is passed to log lines as a value of its own.
    /// </summary>
    public interface IGetLogged
    {
    }
}
