using IZ.Core;
using IZ.Core.Contexts;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using Veldetro.Core.Xml;
using Veldetro.Core.Xml.MusicXml;

namespace Veldetro.Core.Xml
{
    /// <summary>
    /// Helper class for parsing XML logic from strings and files
    /// </summary>
    public static class Xml
    {
        // Internal callers can pass strings/paths/streams from already-loaded
        // sources. Do not route remote XML through these without applying the
        // same external URI/XML policies used by the loader.
        internal static XmlDocument FromString(string str)
        {
            // A null resolver stops external DTDs and entities from being fetched.
            var doc = new XmlDocument() { XmlResolver = null };
            doc.LoadXml(str);
            return doc;
        }

        /// <summary>
        /// Parse an XML document supplied as a string with DTD processing off,
        /// XmlResolver null, and no expansion of entities.
        ///
        /// The string is decoded as chars, so a leading UTF-8 byte-order mark or an
        /// "encoding" declaration that disagrees with the encoding actually produced
        /// is tolerated here. Use <see cref="FromStream"/> to honor the encoding the
        /// bytes were actually written in.
        /// </summary>
        public static XmlDocument ParseWithoutDtd(string str)
        {
            var settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Prohibit,
                XmlResolver = null,
                MaxCharactersFromEntities = 0,
            };
            using (var reader = XmlReader.Create(new StringReader(str), settings))
            {
                var doc = new XmlDocument() { XmlResolver = null };
                doc.Load(reader);
                return doc;
            }
        }

        // Internal callers construct XML documents from already-loaded sources
        // or string content, not remote opaque documents.
        internal static XmlDocument FromFile(string fileName)
        {
            var doc = new XmlDocument() { XmlResolver = null };
            // The path is read locally; the null resolver stops references inside the file from
            // being fetched.
            doc.Load(fileName);
            return doc;
        }

        // Internal callers construct XML documents from already-loaded sources
        // or stream content, not remote opaque documents.
        internal static XmlDocument FromStream(Stream stream)
        {
            var doc = new XmlDocument() { XmlResolver = null };
            // Reads the encoding from the bytes or declaration, unlike the string overloads.
            doc.Load(stream);
            return doc;
        }

        /// <summary>
        /// A method for streaming.
        /// </summary>
        /// <param name="stringReader">The source.</param>
        public static async Task StreamDoc(TextReader stringReader)
        {
            XmlReader reader = XmlReader.Create(stringReader, new XmlReaderSettings
            {
                Async = true,
                DtdProcessing = DtdProcessing.Parse,
                // Never resolve external entities or DTDs.
                XmlResolver = null,
            });

            try
            {
                await reader.MoveToContentAsync();

                while (await reader.ReadAsync())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            ZContexts.Information(ZEnv.Log, "Start Element {0}", reader.Name);
                            break;
                        case XmlNodeType.Text:
                            ZContexts.Information(ZEnv.Log, "Text Node: {0}", await reader.GetValueAsync());
                            break;
                        case XmlNodeType.EndElement:
                            ZContexts.Information(ZEnv.Log, "End Element {0}", reader.Name);
                            break;
                        default:
                            // Every other node's value, including whitespace and comments, is
                            // logged.
                            ZContexts.Information(ZEnv.Log, "Other node {0} with value {1}",
                                        reader.NodeType, reader.Value);
                            break;
                    }
                }
            }
            finally
            {
                // Disposing the reader also closes the given TextReader under the default
                // settings.
                reader?.Dispose();
            }
        }
    }
}
