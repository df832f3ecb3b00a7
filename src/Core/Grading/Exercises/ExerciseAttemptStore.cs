using System.Collections.Concurrent;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>The exercise attempts this device holds for each user, by client attempt id.</summary>
    public static class ExerciseAttemptStore
    {
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, ExerciseResponse>> Attempts = new();

        /// <summary>Drops every attempt held for the user.</summary>
        public static void Clear(string userId)
        {
            Attempts.TryRemove(userId, out _);
        }
    }
}
