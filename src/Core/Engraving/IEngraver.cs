using System;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Time;
namespace Veldetro.Core.Engraving;
/// <summary>
/// Disposable, so whoever creates an engraver must dispose of it when its drawing is finished.
/// </summary>
[ApiDocs("TuneDrawing implements a SVG version of this engraver to create sheet music")]
public interface IEngraver : IDisposable
{
    
    /// <summary>
    /// Debug is the only setting it receives.
    /// </summary>
    void Prepare(bool debug);
    /// <summary>
    /// Create a container for future engravings; return a ref to that
    /// container
    /// </summary>
    [ApiDocs("Create a container for future engravings; return a ref to that container")]
    IEngravedContainer EngraveContainer(
        EngravingStyle    style,
        string            uuid,
        ZPoint            pos,
        ZSize             size,
        IConstrainedBeatSpan      range,
        IEngravedContainer? existing,
        IEngravedContainer? parentContainer,
        GradedObject?     grade
    );
    /// <summary>
    /// Engrave a specific glyph, by name, on the current engraving page
    /// </summary>
    [ApiDocs("Engrave a specific glyph, by name, on the current engraving page")]
    IEngravedGlyph EngraveGlyph(EngraverOptions opts, GlyphName glyphName);
    /// <summary>
    /// Engrave a line on the current page
    /// </summary>
    [ApiDocs("Engrave a line on the current page")]
    IEngravedLine EngraveLine(EngraverOptions opts);
    /// <summary>
    /// Engrave a line on the current page
    /// </summary>
    [ApiDocs("Engrave a line on the current page")]
    IEngravedPath EngravePath(EngraverOptions opts, ZPath path);
    /// <summary>
    /// Engrave a line on the current page
    /// </summary>
    [ApiDocs("Engrave a line on the current page")]
    IEngravedText EngraveText(EngraverOptions opts, string text);
    /// <summary>
    /// Called once for each BeginEngraving
    /// </summary>
    [ApiDocs("Called once for each BeginEngraving")]
    void CloseContainer(IEngravedContainer container, bool done);
    /// <summary>
    /// Ends the whole drawing. This differs from CloseContainer above, which closes a single
    /// container and reports through done whether it is finished.
    /// </summary>
    void FinishEngraving();
}
