using System;
using System.Collections.Generic;

namespace Lib
{
    /// <summary>
    /// A pool of one type of object: claimed objects are busy until freed.
    /// </summary>
    public interface IPool
    {
        Type ObjectType { get; }

        object ClaimObject();

        void FreeObject(object obj);

        IEnumerable<T> GetBusy<T>();
    }
}
