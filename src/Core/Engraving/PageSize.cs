/*
 * Paper sizes for engraving, numbered from Letter at zero.
 */
namespace Veldetro.Core.Engraving;
public enum PageSize{
	Letter,
	Legal,
	Tabloid,
	Orchestral,
}
