/*
 * Checks that CtaSession reports a flow's begin and complete events through the send callback it
 * is given. It accepts only known flows and content paths, normalises the content id and entry
 * path, and sends a completion only once per flow.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class CtaSessionTests
    {
        [Fact]
        public void AcceptedContentPairsBeginWithOneCompletion()
        {
            var sent = new List<(string Name, CtaParams Params)>();
            // The second constructor argument supplies the clock, so event times do not depend on
            // when the test runs.
            var session = new CtaSession((name, pars) => sent.Add((name, pars)), () => new DateTime(2026, 1, 1));

            // The content id's leading and trailing slashes and the entry path's query are
            // dropped, as sent[1] shows: "sheet-music/fur-elise" and "/sheet-music/fur-elise".
            Assert.True(session.Accept("sheet-music", "/sheet-music/fur-elise/", "/sheet-music/fur-elise?x=1", "select"));
            Assert.True(session.Complete("sheet-music", "sheet-music/fur-elise", "attempt_complete"));
            // The repeated completion returns false and sends nothing, so exactly two events are
            // recorded.
            Assert.False(session.Complete("sheet-music", "sheet-music/fur-elise", "attempt_complete"));

            Assert.Equal(new[] { "cta_begin", "cta_complete" }, sent.ConvertAll(s => s.Name));
            Assert.Equal("sheet-music/fur-elise", sent[1].Params.ContentId);
            Assert.Equal("/sheet-music/fur-elise", sent[1].Params.EntryPath);
            // Begin and complete share one FlowId, which is how the two events are paired.
            Assert.Equal(sent[0].Params.FlowId, sent[1].Params.FlowId);
            Assert.Equal("attempt_complete", sent[1].Params.CompletionReason);
        }

        [Fact]
        public void UnknownFlowsAndPathsStartNothing()
        {
            // This callback throws, so any event sent during the test fails it.
            var session = new CtaSession((name, pars) => throw new InvalidOperationException(name));
            Assert.False(session.Accept("no-such-flow", "sheet-music/a", "/sheet-music/a", "select"));
            // A content id that climbs with ".." is refused.
            Assert.False(session.Accept("lesson", "../etc", "/lessons/a", "select"));
            session.Arm("/tools/metronome");
            // Arming with a tool path starts no attempt.
            Assert.False(session.AttemptAccepted());
        }
    }
}
