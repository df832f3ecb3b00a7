/*
 * Style values for engraved items, numbered from page-level structure in the negative range,
 * through Score at zero, to annotations, note parts and overlays at 1000 and above, with gaps left
 * between groups.
 */
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Engraving.Engravings;
/// <summary>
/// Style defines layer order, as well as color and other inferred theme settings
/// </summary>
[ApiDocs("Style defines layer order, as well as color and other inferred theme settings")]
public enum EngravingStyle {
    /// <summary>
    /// Page, Row, Part, Title and Subtitle take -110 to -104, numerically below every staff and
    /// bar-line style.
    /// </summary>
    Page          = -110,
    Row           = -109,
    Part          = -108,
    Title         = -105,
    Subtitle      = -104,
    [ApiDocs("Horizontal (5) lines in staff")]
    Staff           =  -50,
    [ApiDocs("Beginning of a staff")]
    Bracket         =  -40,
    [ApiDocs("Vertical divider line")]
    MeasureLight    =  -10,
    [ApiDocs("Vertical divider line")]
    MeasureHeavy    =   -8,
    [ApiDocs("Vertical divider line")]
    MeasureNumber   =   -5,
    /// <summary>
    /// Zero divides the negative structural styles from the positive annotation and note styles.
    /// </summary>
    [ApiDocs("")]
    Score           =    0,
    /// <summary>
    /// Four debug styles fill 1 through 4, between Score and Fingering.
    /// </summary>
    Debug           =    1,
    Debug2          =    2,
    Debug3          =    3,
    Debug4          =    4,
    [ApiDocs("")]
    Fingering       =    5,
    [ApiDocs("The circle/shape of the note itself")]
    Chord           =    6,
    Pedal           =    7,
    Jump            =    8,
    /// <summary>
    /// The value 9 is unused, so Tuplet at 10 follows Jump at 8 with a gap.
    /// </summary>
    Tuplet          =   10,
    Span            =   11,
    OctaveChevronThin =  12,
    OctaveChevronThick=  13,
    Dynamics        =   14,
    Lyrics          =   15,
    Words           =   16,
    Section         =   17,
    Subheading      =   18,
    OtherAnnotation =   19,
    
    /// <summary>
    /// Clef, Key and Time take 20 to 22, and 23 and 24 stay free before Shape at 25.
    /// </summary>
    [ApiDocs("")]
    Clef            =   20,
    [ApiDocs("")]
    Key             =   21,
    [ApiDocs("")]
    Time            =   22,
    Shape           =   25,
    
    /// <summary>
    /// Note parts step upward from 30 to 99 with wide gaps, so a new part can slot between existing
    /// values.
    /// </summary>
    [ApiDocs("Everything past here is note related")]
    NoteMeta  =   30,
    [ApiDocs("A color line for the beat of the note")]
    NoteTiming=   40,
    [ApiDocs("From a note to the flag/beam")]
    Stem      =   50,
    [ApiDocs("Flag/beam (indications of partial notes)")]
    Flag      =   60,
    [ApiDocs("Flag/beam (indications of partial notes)")]
    Beam      =   65,
    [ApiDocs("The circle/shape of the note itself")]
    Accidental=   70,
    [ApiDocs("A color line for the beat of the note")]
    Rest      =   89,
    [ApiDocs("The circle/shape of the note itself")]
    Note      =   90,
    [ApiDocs("Dots that extend note length")]
    NoteDot   =   91,
    [ApiDocs("The circle/shape of the note itself")]
    Slip      =   92,
    [ApiDocs("The circle/shape of the note itself")]
    Mark      =   99,
    /// <summary>
    /// ExtraNote, FadeIn and FadeOut sit at 1000 and above, far past every note part.
    /// </summary>
    [ApiDocs("User played a note that didn't belong")]
    ExtraNote = 1000,
    FadeIn    = 2000,
    FadeOut   = 2001,
}
