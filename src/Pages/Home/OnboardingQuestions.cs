/*
 * Holds the fixed onboarding questions as one static list, built once: goal, experience, interest
 * and device. Each choice sets only the property that matches its question's Id and leaves the
 * others null. The first three questions have four choices each, and the device question has
 * three.
 */
using System.Collections.Generic;
using Veldetro.Core.Engagement;

namespace Pages.Home
{
    /// <summary>
    /// The four onboarding questions, in the order of <see cref="OnboardingQuestionId"/>.
    /// </summary>
    public static class OnboardingQuestions
    {
        /// <summary>
        /// Shared by every caller and exposed only as IReadOnlyList. Since the first choice of each
        /// question is its default, reordering choices changes the defaults, which are now Play
        /// songs, Never played, A mix and the on-screen keyboard.
        /// </summary>
        public static readonly IReadOnlyList<OnboardingQuestion> All = new List<OnboardingQuestion>
        {
            new()
            {
                // A choice answers only through the property named after this Id: a Goal choice
                // sets Goal and leaves Level, Interest and StoredDevice null.
                Id = OnboardingQuestionId.Goal,
                Prompt = "What would you like to do?",
                Choices = new List<OnboardingAnswerChoice>
                {
                    new() { Label = "Play songs", Goal = OnboardingGoal.Songs },
                    new() { Label = "Understand music theory", Goal = OnboardingGoal.Theory },
                    new() { Label = "Build technique", Goal = OnboardingGoal.Technique },
                    new() { Label = "Play with friends", Goal = OnboardingGoal.Friends },
                },
            },
            new()
            {
                Id = OnboardingQuestionId.Experience,
                Prompt = "How much have you played?",
                Choices = new List<OnboardingAnswerChoice>
                {
                    new() { Label = "Never played", Level = OnboardingLevel.Beginner },
                    new() { Label = "I know a few pieces", Level = OnboardingLevel.SomeExperience },
                    new() { Label = "I played before and I'm coming back", Level = OnboardingLevel.Returning },
                    new() { Label = "I already play comfortably", Level = OnboardingLevel.Advanced },
                },
            },
            new()
            {
                Id = OnboardingQuestionId.Interest,
                Prompt = "What music do you want to play?",
                Choices = new List<OnboardingAnswerChoice>
                {
                    new() { Label = "A mix", Interest = OnboardingInterest.Mix },
                    new() { Label = "Classical", Interest = OnboardingInterest.Classical },
                    new() { Label = "Pop and rock", Interest = OnboardingInterest.PopRock },
                    new() { Label = "Jazz and blues", Interest = OnboardingInterest.JazzBlues },
                },
            },
            new()
            {
                Id = OnboardingQuestionId.Device,
                Prompt = "How will you play?",
                Choices = new List<OnboardingAnswerChoice>
                {
                    new() { Label = "The on-screen keyboard", StoredDevice = OnboardingDevice.Virtual },
                    new() { Label = "A MIDI keyboard", StoredDevice = OnboardingDevice.Midi },
                    new() { Label = "An acoustic piano", StoredDevice = OnboardingDevice.Microphone },
                },
            },
        };
    }
}
