/*
 * Two direction values, Forward at zero and Backward at one.
 */
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Engraving.Engravings.Outline;
public enum HookDir{
	Forward,
	Backward,
}
