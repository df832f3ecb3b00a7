/*
 * How often a MusicXml item may occur: optional, required, or repeated.
 */
namespace Veldetro.Core.Xml.MusicXml.Generator;

public enum MusicXmlRepetition
{
    Optional,
    Required,
    ZeroOrMoreTimes,
}
