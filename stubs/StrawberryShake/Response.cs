// Stand-in for StrawberryShake.Response<TBody>: one answer of a connection, a body or the exception that replaced it.
using System;

namespace StrawberryShake
{
    public class Response<TBody> : IDisposable where TBody : class
    {
        public Response(TBody body, Exception exception)
        {
            Body = body;
            Exception = exception;
        }

        public TBody Body { get; }

        public Exception Exception { get; }

        public void Dispose() => (Body as IDisposable)?.Dispose();
    }
}
