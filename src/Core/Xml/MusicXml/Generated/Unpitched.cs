/*
 * Models the MusicXML unpitched element, whose content is two child elements, display-step and
 * display-octave. Each child is held in its own typed property rather than as text.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <unpitched>

    public class Unpitched : MXml
    {
        [MusicXmlContent("display-step")]
        public DisplayStep DisplayStep { get; set; }

        [MusicXmlContent("display-octave")]
        public DisplayOctave DisplayOctave { get; set; }
    }
    #endregion
}
