using System;
using System.Collections.Generic;
using System.Xml;
using IZ.Core.Contexts;
using Veldetro.Core.Xml.MusicXml.Exceptions;

namespace Veldetro.Core.Xml.MusicXml.BaseClasses
{
    /// <summary>
    /// Base of the MusicXML element classes; an element name maps to the class of the same name in
    /// kebab case (score-part is ScorePart).
    /// </summary>
    public abstract class MXml : XmlObject
    {
        private static Dictionary<string, Type> _typeMap;

        internal static Dictionary<string, Type> TypeMap => _typeMap ??= GetTypeMap<MXml>();

        protected override Dictionary<string, Type> XmlTypes => TypeMap;

        public static MXml CreateFromXmlNodeType(IZContext context, XmlNode node)
        {
            if (!TypeMap.TryGetValue(node.Name, out var type))
                throw new ParseMusicXmlException(context, $"[XML] no MusicXML element <{node.Name}>");

            var mXml = (MXml) Activator.CreateInstance(type);
            mXml.Context = context;
            mXml.LoadXmlNode(node);
            return mXml;
        }
    }
}
