namespace Veldetro.Core.Synths
{
    /// <summary>Where synthesizer files are looked up by id when a section has not loaded its own.</summary>
    public interface IDefineSynths
    {
        InstrumentSynthFile SynthesizerFileById(string id);
    }
}
