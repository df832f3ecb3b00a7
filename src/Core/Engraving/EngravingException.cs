/*
 * An exception for engraving failures that carries the IZContext along with a message and an
 * optional inner exception.
 */
using System;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace Veldetro.Core.Engraving
{
    public class EngravingException : ZException
    {
        public EngravingException(IZContext context, string message, Exception? innerException = null) : base(context, message, innerException)
        {
        }
    }
}
