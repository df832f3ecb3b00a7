/*
 * These tests build a client context from a service provider that holds the shared type map and,
 * when one is given, a fake connection. They check three things: how query and mutation calls
 * become a GraphQL document plus JSON variables, how answer JSON is read back into typed objects,
 * and how an error answer becomes a GraphException. Some tests only inspect the request built by
 * ToExecutionResult, which needs no connection. Others run Execute against AnsweringConnection,
 * which records the request it was sent and returns a fixed body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using IZ.Client.Queries;
using IZ.Core.Api;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Api;
using Veldetro.Core.Engagement;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Synths;
using Veldetro.Core.Types;
using Xunit;

namespace Program.Tests.Api
{
    public class RequestPathTests
    {
        /// <summary>Answers every request with one body and keeps the request it was sent.</summary>
        private class AnsweringConnection : IServerConnection
        {
            private readonly string _answer;

            public ExecutionResult Sent { get; private set; }

            public AnsweringConnection(string answer) => _answer = answer;

            /// <summary>
            /// Only the latest request is kept, because each call overwrites Sent, so a test should
            /// read Sent right after the one call it checks.
            /// </summary>
            public ZTask<string> Send(ExecutionResult request)
            {
                Sent = request;
                return ZTask.FromResult(_answer);
            }

            /// <summary>
            /// Subscriptions are refused outright, which limits this fake to one-shot requests.
            /// </summary>
            public ZTask<IGraphQlWebSocket<T>> Subscribe<T>(ExecutionResult request, Func<JsonElement, T> read,
                IGraphQLWebSocketDelegate<T> receiver) => throw new NotSupportedException();
        }

        /// <summary>
        /// One static map serves every test, both for the client's services and for reading JSON
        /// directly in the span test.
        /// </summary>
        private static readonly TuneTypeMap TypeMap = new TuneTypeMap();

        private static IZContext Client(IServerConnection connection = null)
        {
            var services = new ServiceCollection().AddSingleton<IZTypeMap>(TypeMap);
            // The connection is registered only when one is given, so a client built without one
            // can prepare requests but has nothing to send them through.
            if (connection != null) services.AddSingleton(connection);
            return new ZContext(services.BuildServiceProvider(), null);
        }

        [Fact]
        public void AQueryAsksForTheFieldsOfItsResult()
        {
            // The cast exposes ToExecutionResult, which builds the request without sending it.
            var call = (ZResult<List<Recommendation>>)Client().BeginRequest<EngagementQuery>().RecommendedPlayables(5);

            ExecutionResult request = call.ToExecutionResult();

            // The expected document names the operation after the method, declares count as Int,
            // and selects each Recommendation field in this order.
            Assert.Equal("query RecommendedPlayables($count: Int) { recommendedPlayables(count: $count) "
                + "{ contentId kind path title reason slot policyVersion score } }", request.Document);
            // The argument 5 travels as a variable, not inline in the document.
            Assert.Equal("{\"count\":5}", ZApiJson.Serialize(request.Variables));
        }

        [Fact]
        public void AMutationSendsItsInputAsAVariableWithoutTheUnsetFields()
        {
            var call = (ZResult<InstrumentSynthesizer>)Client().BeginRequest<SynthMutation>()
                .SaveSynth(new SynthInput { Name = "Warm", Revision = 2 });

            ExecutionResult request = call.ToExecutionResult();

            // The input variable is typed SynthInputInput and marked non-null.
            Assert.StartsWith("mutation SaveSynth($input: SynthInputInput!) { saveSynth(input: $input) { ", request.Document);
            // The mutation's selection set reaches into nested sections.
            Assert.Contains(" sections { ", request.Document);
            using JsonDocument variables = JsonDocument.Parse(ZApiJson.Serialize(request.Variables));
            JsonElement input = variables.RootElement.GetProperty("input");
            Assert.Equal("Warm", input.GetProperty("name").GetString());
            Assert.Equal(2, input.GetProperty("revision").GetInt32());
            // Description and sections were never set on the SynthInput, so they are left out of
            // the variable entirely rather than sent as null.
            Assert.False(input.TryGetProperty("description", out _));
            Assert.False(input.TryGetProperty("sections", out _));
        }

        [Fact]
        public async Task TheScoreSetBringsPartsStavesAndMeasuresAndTheDefaultDoesNot()
        {
            var connection = new AnsweringConnection(
                "{\"data\":{\"score\":{\"id\":\"s1\",\"title\":\"Ode\",\"parts\":[{\"id\":\"P1\",\"name\":\"Piano\","
                + "\"staves\":[{\"id\":1,\"measures\":[{\"id\":1,\"beatNumber\":0},{\"id\":2,\"beatNumber\":4}]}]}]}}}");
            IZContext client = Client(connection);

            // Passing the "Score" result set widens the selection and adds it to the payload's
            // extensions.
            Score score = await client.BeginRequest<SongsQuery>().GetScore("s1").Execute("Score");

            Assert.Contains(" staves { measures { ", connection.Sent.Document);
            // The extensions object must hold exactly the result set name and nothing else.
            Assert.Equal("{\"resultSet\":\"Score\"}", JsonSerializer.Serialize(
                JsonDocument.Parse(connection.Sent.ToPayload()).RootElement.GetProperty("extensions")));
            Assert.Equal("Ode", score.Title);
            ScorePart part = Assert.Single(score.Parts);
            Assert.Equal("Piano", part.Name);
            // The single staff's two measures carry beat numbers 0 and 4, as in the canned answer.
            Assert.Equal(new long[] { 0, 4 }, Assert.Single(part.Staves).Measures.Select(m => m.BeatNumber));

            // The same call with no result set selects parts but neither staves nor measures.
            ExecutionResult byDefault = ((ZResult<Score>)client.BeginRequest<SongsQuery>().GetScore("s1")).ToExecutionResult();
            Assert.Contains(" parts { ", byDefault.Document);
            Assert.DoesNotContain("staves", byDefault.Document);
            Assert.DoesNotContain("measures", byDefault.Document);
        }

        [Fact]
        public void ASpanIsReadAsItsTypeAndAChordRootThroughItsConstructor()
        {
            // The chord's own input form is serialized and embedded, so the answer holds the root
            // exactly as the client would send it.
            string root = ZApiJson.Serialize(ZApiJson.ToInput(TypeMap, new Chord("Am")));
            using JsonDocument answer = JsonDocument.Parse("{\"id\":\"P1\",\"spans\":[{\"__typename\":\"HarmonySpan\",\"beatNumber\":4,"
                + "\"root\":" + root + "},{\"__typename\":\"PedalSpan\",\"beatNumber\":8}]}");

            // Each span's __typename picks its concrete class: the first is a HarmonySpan and the
            // second a PedalSpan.
            var part = ZApiJson.FromJson<ScorePart>(TypeMap, answer.RootElement, Client());

            var harmony = Assert.IsType<HarmonySpan>(part.Spans[0]);
            Assert.Equal(4, harmony.BeatNumber);
            // Roots are compared by their notes, not by reference.
            Assert.Equal(new Chord("Am").Notes, harmony.Root.Notes);
            Assert.IsType<PedalSpan>(part.Spans[1]);
        }

        [Fact]
        public async Task AnErrorAnswerBecomesAGraphExceptionWithTheReasonTheAppActsOn()
        {
            IZContext client = Client(new AnsweringConnection(
                "{\"data\":null,\"errors\":[{\"message\":\"Please upgrade to keep playing.\",\"path\":[\"score\"],"
                + "\"extensions\":{\"exception\":\"TuneRefusalZException\",\"reason\":\"DownloadLimit\"}}]}"));

            // The answer has null data and one error, so Execute must throw instead of returning a
            // Score.
            var thrown = await Assert.ThrowsAsync<GraphException>(async () =>
                await client.BeginRequest<SongsQuery>().GetScore("s1").Execute());

            // The exception names the operation that failed, here the method name GetScore.
            Assert.Equal("GetScore", thrown.OperationName);
            GraphError error = Assert.Single(thrown.Errors);
            Assert.Equal("TuneRefusalZException", error.Extensions.Exception);
            // The reason arrives as a string and must parse into a TuneErrorReason value.
            Assert.True(Enum.TryParse(error.Extensions.Reason, out TuneErrorReason reason));
            Assert.Equal(TuneErrorReason.DownloadLimit, reason);
            // For DownloadLimit, the second item of GetWarning is the same text as the server's
            // message in this answer.
            Assert.Equal("Please upgrade to keep playing.", reason.GetWarning(client).Item2);
        }
    }
}
