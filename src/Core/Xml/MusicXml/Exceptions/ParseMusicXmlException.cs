namespace Veldetro.Core.Xml.MusicXml.Exceptions
{
    using IZ.Core.Contexts;
    using IZ.Core.Exceptions;

    using System;

    /// <summary>
    /// Represents an exception thrown when parsing MusicXml.
    /// </summary>
    public class ParseMusicXmlException : MusicXmlException
    {
        /// <summary>
        /// Creates a new <see cref="ParseMusicXmlException"/> exception.
        /// </summary>
        /// <param name="context">Extra information about the context of the exception (see <see cref="IZContext"/>).</param>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ParseMusicXmlException(IZContext context, string message, Exception innerException = null) : base(context, message, innerException)
        {

        }
    }
}
