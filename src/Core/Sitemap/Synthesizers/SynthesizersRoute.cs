/*
 * Sub-pages of the synthesizers section, with explicit values 0 through 3.
 */
namespace Veldetro.Core.Sitemap.Synthesizers {
  public enum SynthesizersRoute {
    Gallery = 0,
    Builder = 1,
    SoundFontEditor = 2,
    Synth = 3,
  }
}
