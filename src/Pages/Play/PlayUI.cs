using Pausing = Components.Pausing;

using JetBrains.Annotations;

using Lib.Behaviours;

using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;

namespace Pages.Play
{
  /// <summary>
  /// Everything regarding reading from the current grader
  /// </summary>
  public abstract class PlayUI : TuneUiBehaviour
  {
    /// <summary>
    /// Summary:
    ///   Returns true once we have all data needed to render.
    /// </summary>
    public override bool IsReady => base.IsReady && Grader != null;


    /// <summary>
    /// Set only through UpdateGrade; IsReady stays false until it holds a grader.
    /// </summary>
    protected Grader Grader { get; private set; }


    /// <summary>
    /// Null until a grader is set, or when the grader has no attempt in progress.
    /// </summary>
    [CanBeNull]
    protected GradedAttempt CurrentAttempt => Grader?.CurrentAttempt;


    /// <summary>
    /// Handle when the game is paused
    /// </summary>
    public virtual void OnPauseState(Pausing.PauseSource state,
                                     Pausing.PauseSource source,
                                     Pausing.PauseSource old) { }


    /// <summary>
    /// Show the metronome passing this beat
    /// </summary>
    public virtual void ShowMetronomeBeat(int beatIndex, int numerator, int accent) { }


    /// <summary>
    /// Replaces the grader and redraws at once, so callers need no separate render call.
    /// </summary>
    public void UpdateGrade(Grader grader)
    {
      // Must be assigned before RenderData, which reads it through IsReady and CurrentAttempt.
      Grader = grader;
      RenderData();
    }
  }
}
