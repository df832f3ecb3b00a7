using System;
using IZ.Core.Contexts;

namespace IZ.Core.Exceptions
{
    /// <summary>
    /// Something the app itself got wrong, not the caller.
    /// </summary>
    public class InternalZException : ZException
    {
        public InternalZException(IZContext context, string message, Exception innerException = null) : base(context, message, innerException)
        {
        }
    }
}
