/*
 * Says whether a MusicXml member binds as an attribute or as content.
 */
namespace Veldetro.Core.Xml.MusicXml.Generator;

public enum MusicXmlPurpose
{
    Attribute,
    Content,
}
