/*
 * Represents a humming element, which carries no content or attributes here.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public  class Humming : MXml
    {
       
    }
}
