using System.Collections.Generic;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// An element that becomes a span of a score part.
    /// </summary>
    public interface IScoreSpanXml
    {
        string Color { get; }
    }

    /// <summary>
    /// A text element whose font becomes the flags of a span.
    /// </summary>
    public interface IScoreFontXml : IScoreSpanXml
    {
        string FontSize { get; }
        string FontStyle { get; }
        string FontWeight { get; }
        uint? Underline { get; }
        uint? Overline { get; }
        uint? LineThrough { get; }
    }

    /// <summary>
    /// A line between notes: slur, tie, slide or glissando.
    /// </summary>
    public interface ISlipXml
    {
        string Type { get; }
        uint? Number { get; }
        string Color { get; }
        string LineType { get; }
    }

    /// <summary>
    /// A curved line between notes, drawn over or under them.
    /// </summary>
    public interface ITieSlurXml
    {
        string Orientation { get; }
        string Placement { get; }
    }

    /// <summary>
    /// A line element with a start and a stop.
    /// </summary>
    public interface IBracketXml
    {
    }

    /// <summary>
    /// The tuplet-actual or tuplet-normal part of a tuplet.
    /// </summary>
    public interface ITupletActualNormalXml
    {
        TupletNumber TupletNumber { get; }
        TupletType TupletType { get; }
        List<TupletDot> TupletDot { get; }
    }

    public interface IOrnamentXml
    {
        string Placement { get; }
    }

    /// <summary>
    /// An ornament with the trill-sound attributes.
    /// </summary>
    public interface IOrnamentExtendedXml : IOrnamentXml
    {
        bool? Accelerate { get; }
        decimal? Beats { get; }
        decimal? SecondBeat { get; }
        decimal? LastBeat { get; }
        string StartNote { get; }
        string TrillStep { get; }
        string TwoNoteTurn { get; }
    }

    public interface ITurnXml : IOrnamentExtendedXml
    {
        bool? Slash { get; }
    }

    public interface IMordentXml : IOrnamentExtendedXml
    {
        bool? Long { get; }
        string Approach { get; }
        string Departure { get; }
    }
}
