using System;
using IZ.Core.Observability;
using IZ.Core.Utils;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;

namespace Pages.Play
{
    /// <summary>
    /// The screen a play session was started from: told when playing begins and ends.
    /// </summary>
    public interface IPlayBehaviourDelegate : IHaveContext
    {
        void OnBeginningToPlay(IPlayableTrainer trainer);

        void OnPlayFinished();

        Func<GradedAttempt, ZTask<string>> CaptureAttemptCtaOutcome(UserScoreSession session);
    }
}
