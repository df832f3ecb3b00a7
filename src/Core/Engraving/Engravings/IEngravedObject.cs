/*
 * Internal engraved item that adds a position and size to its beat span, number and duration.
 */
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Time;
namespace Veldetro.Core.Engraving.Engravings;
internal interface IEngravedObject : IAmInternal, IBeatSpan, IBeatNumber,IBeatDuration
{
    ZPoint Position { get; }
    ZSize Size { get; }
}
