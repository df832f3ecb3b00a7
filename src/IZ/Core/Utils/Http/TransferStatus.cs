using System.Collections.Generic;
using System.Linq;

namespace IZ.Core.Utils.Http
{
    /// <summary>
    /// What the user may be told about transfers being retried: a notice while any operation
    /// waits to try again, null when none does.
    /// </summary>
    public static class TransferStatus
    {
        private static readonly Dictionary<string, int> Retrying = new Dictionary<string, int>();

        public static string Notice
        {
            get
            {
                lock (Retrying)
                {
                    return Retrying.Count == 0 ? null : $"Connection problem, retrying ({Retrying.Values.Max()})...";
                }
            }
        }

        public static void Retry(string operation, int attempt)
        {
            lock (Retrying)
            {
                Retrying[operation ?? ""] = attempt;
            }
        }

        public static void Done(string operation)
        {
            lock (Retrying)
            {
                Retrying.Remove(operation ?? "");
            }
        }
    }
}
