using System;
using System.Collections;

namespace IZ.Core.Data
{
    internal interface IZQueryRoot
    {
        bool IsRoot { get; }

        Type ElementType { get; }

        /// <summary>
        /// The models the query runs over; null for the stored ones.
        /// </summary>
        IEnumerable Rows { get; }
    }
}
