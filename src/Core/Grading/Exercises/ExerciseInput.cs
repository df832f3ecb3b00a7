namespace Veldetro.Core.Grading.Exercises;
/// <summary>
/// Maps an exercise to the answer surface its view renders; the Interface
/// resolves the shared view per family (v6.9 run revision, RX1).
/// </summary>
public enum ExerciseInput
{
    /// <summary>
    /// Zero means no answer surface. The other members are implicitly 1, 2 and 3, so inserting a
    /// member shifts them.
    /// </summary>
    None = 0,
    /// <summary>Spell-the-word typing (musicwords, bartok words).</summary>
    LetterButtons,
    /// <summary>Listen-and-pick decisions (eartraining pitch/interval/quality).</summary>
    ListeningChoices,
    /// <summary>Hit-the-lane collection (rhythm, breath, mic timing).</summary>
    RhythmTaps,
}
