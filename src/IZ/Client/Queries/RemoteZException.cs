using System;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace IZ.Client.Queries
{
    /// <summary>
    /// The server could not be reached or answered with a failure; keeps the answer's body when
    /// there was one.
    /// </summary>
    public class RemoteZException : ZException
    {
        public RemoteZException(IZContext context, string message, Exception innerException = null) : base(context, message, innerException)
        {
        }

        public string ResponseBody { get; private set; }

        public RemoteZException WithResponseBody(string body)
        {
            ResponseBody = body;
            return this;
        }
    }
}
