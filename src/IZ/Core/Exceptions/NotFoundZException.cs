using System;
using IZ.Core.Contexts;

namespace IZ.Core.Exceptions
{
    public class NotFoundZException : ZException
    {
        public NotFoundZException(IZContext context, string message, Exception innerException = null) : base(context, message, innerException)
        {
        }
    }
}
