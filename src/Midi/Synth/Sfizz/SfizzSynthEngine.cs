using IZ.Core.Contexts;

namespace Veldetro.Midi.Synth.Sfizz
{
    public partial class SfizzSynthEngine : LogicBase, IMidiSynthEngine
    {
    }
}
