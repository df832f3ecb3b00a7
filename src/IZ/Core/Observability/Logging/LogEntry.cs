using System;
using IZ.Core.Data;

namespace IZ.Core.Observability.Logging
{
    /// <summary>
    /// One line of a log file an install uploaded, stored under its install, file and line.
    /// </summary>
    [ApiKey(nameof(ClientId), nameof(FileName), nameof(LineNumber))]
    public class LogEntry : TransientObject
    {
        public string ClientId { get; set; }

        public string FileName { get; set; }

        public int LineNumber { get; set; }

        public string UserId { get; set; }

        public string Level { get; set; }

        public string Message { get; set; }

        public string Exception { get; set; }

        public string Properties { get; set; }

        public ulong ByteSize { get; set; }

        public DateTime LoggedAt { get; set; }
    }
}
