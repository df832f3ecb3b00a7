/*
 * Extension helpers that turn XML nodes and documents into MusicXML objects, and merge several
 * MXml objects into one. Collapse builds a new TMXml with the first item's Context and copies each
 * item into it in order through CopyFrom. Lists are concatenated and later non-null values
 * overwrite earlier ones. An empty sequence gives null. For example, items with A=1 and then B=2
 * collapse to one object with A=1 and B=2.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using IZ.Core.Contexts;
using Veldetro.Core.Xml.MusicXml;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml
{
    public static class Xmls
    {
        public static MXml ToMusicXmlObject(this XmlNode node, IZContext context)
        {
            return MXml.CreateFromXmlNodeType(context, node);
        }

        public static MusicXmlDocument ToMusicXmlScore(this XmlDocument document, IZContext context)
        {
            return new MusicXmlDocument(context, document, null);
        }

        public static TMXml GetCollapsedNode<TMXml>(this IEnumerable<MXml> mXml)
            where TMXml : MXml, new()
        {
            // Items that are not TMXml are ignored before collapsing, so no matching items gives
            // null.
            return mXml.Where(m => m is TMXml).Cast<TMXml>().Collapse();
        }

        public static TMXml Collapse<TMXml>(this IEnumerable<TMXml> mXml)
            where TMXml : MXml, new()
        {
            var collectionOfTMXml = mXml as TMXml[] ?? mXml.ToArray();
            if (!collectionOfTMXml.Any())
                return null;
            var init = new TMXml() {Context = collectionOfTMXml.First().Context};
            var accumulated = collectionOfTMXml.Aggregate(init, (a, n) =>
            {
                a.CopyFrom(n);
                return a;
            });
            return accumulated;
        }
    }
}
