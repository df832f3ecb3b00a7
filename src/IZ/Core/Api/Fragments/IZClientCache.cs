using System;
using IZ.Core.Utils;

namespace IZ.Core.Api.Fragments
{
    /// <summary>
    /// Answers kept by the client: a fresh entry under the key, else the request's answer, which
    /// is kept.
    /// </summary>
    public interface IZClientCache
    {
        ZTask<T> Load<T>(string key, IZResult<T> request, string resultSet = null, TimeSpan? maxAge = null);
    }
}
