using System;

namespace IZ.Core
{
    public static class DataRepositoryBase
    {
        /// <summary>
        /// Whether the failure, or one it wraps, is a write refused for a key that is already
        /// taken.
        /// </summary>
        public static bool IsDuplicateKey(Exception exception)
        {
            for (var e = exception; e != null; e = e.InnerException)
            {
                var message = e.Message ?? "";
                if (message.Contains("duplicate key", StringComparison.OrdinalIgnoreCase) ||
                    message.Contains("unique constraint", StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
