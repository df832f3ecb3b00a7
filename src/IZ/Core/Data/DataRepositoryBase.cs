using System;
using System.Linq;

namespace IZ.Core.Data
{
    /// <summary>
    /// What every data store shares: how its errors read.
    /// </summary>
    public abstract class DataRepositoryBase
    {
        /// <summary>
        /// Whether a save failed because a model's key was taken, here or in an inner exception.
        /// </summary>
        public static bool IsDuplicateKey(Exception exception)
        {
            for (var e = exception; e != null; e = e.InnerException)
                if (e is DuplicateKeyZException)
                    return true;
            return exception is AggregateException aggregate && aggregate.InnerExceptions.Any(IsDuplicateKey);
        }
    }
}
