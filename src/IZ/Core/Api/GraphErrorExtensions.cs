namespace IZ.Core.Api
{
    /// <summary>
    /// What the server adds to an error: the type name of the exception it threw, the reason it
    /// gave (a TuneErrorReason name) and the id of the failed operation.
    /// </summary>
    public class GraphErrorExtensions
    {
        public string Exception { get; set; }

        public string Reason { get; set; }

        public string OperationId { get; set; }
    }
}
