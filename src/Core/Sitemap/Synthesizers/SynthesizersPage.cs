/*
 * Describes the synthesizers section and its fixed URL scheme: constant segments mark the builder
 * and the sound font editor, and any other non-empty segment is read as a synthesizer id.
 */
namespace Veldetro.Core.Sitemap.Synthesizers
{
  using IZ.Core.Contexts;
  using IZ.Core.Data;
  using IZ.Core.Utils;


  public class SynthesizersPage : TuneSitePage
  {
    public const string Root = "/synthesizers";

    public const string NewSegment = "new";

    public const string SoundFontEditorSegment = "sound-font-editor";

    public const string NewPath = Root + "/" + NewSegment;

    public const string SoundFontEditorPath = Root + "/" + SoundFontEditorSegment;


    public static string GalleryIntro => "A synthesizer here is one sound you play from the keyboard. Build your own from the sounds Chordzy already has: "
      + $"a bass under your left hand and a piano on the right, an octave up, or any split of up to {4} parts. "
      + "Keep it private, share it with a link, or make it public so it shows up below.";


    public SynthesizersPage(IZContext context) : base(context, TuneSiteCategory.Synthesizers, "Synthesizers", new[] { ":id" },
      "Build a synthesizer from Chordzy's sounds: put a bass under your left hand and a piano on the right, then keep it, share it or publish it.")
    {
    }


    /// <summary>
    /// The reserved segments are checked before the id fallback: null or empty gives Gallery, "new"
    /// gives Builder, "sound-font-editor" gives SoundFontEditor, and any other value such as "abc"
    /// gives Synth.
    /// </summary>
    public static SynthesizersRoute Classify(string? segment)
    {
      if(string.IsNullOrEmpty(segment))
        return SynthesizersRoute.Gallery;

      if(segment == NewSegment)
        return SynthesizersRoute.Builder;

      if(segment == SoundFontEditorSegment)
        return SynthesizersRoute.SoundFontEditor;

      return SynthesizersRoute.Synth;
    }


    /// <summary>
    /// SynthPath("abc") gives "/synthesizers/abc", whose last segment Classify maps to Synth.
    /// </summary>
    public static string SynthPath(string id) => Root + "/" + id;
  }
}
