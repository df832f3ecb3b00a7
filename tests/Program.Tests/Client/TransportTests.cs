/*
 * Sends GraphQL-shaped multipart POSTs through TuneTransport.Policy and UnityTransfer to an
 * in-process HttpListener on a loopback port. Serve counts requests in _hits. It answers the first
 * with a 503 and a busy error body and each later one with a 200 and an empty synths payload, so
 * the final count shows whether the policy sent the request again. Exchange works out replay
 * safety from the operation name, query flag and variables, then runs frames of the player loop
 * until the transfer finishes. xUnit builds a new instance per test, so each test has its own port
 * and counter.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Lib.Networking;
using UnityEngine;
using UnityEngine.Networking;
using Veldetro.Client;
using Xunit;

namespace Program.Tests.Client
{
    /// <summary>
    /// GraphQL exchanges as the client sends them (TuneTransport's policy and replay rule,
    /// UnityTransfer on the UnityWebRequest stand-in) against a loopback listener whose first
    /// answer is a 503.
    /// </summary>
    public class TransportTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _url;
        /// <summary>
        /// Only Serve increments this; the value 1 selects the 503 answer, so a single replay
        /// leaves it at 2.
        /// </summary>
        private int _hits;

        public TransportTests()
        {
            // Binding to port 0 lets the operating system pick a free port, which is read back and
            // released so the HttpListener can claim it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end with a slash.
            _url = $"http://127.0.0.1:{port}/graphql/";
            _listener.Prefixes.Add(_url);
            _listener.Start();
            // Serve runs on the thread pool, unobserved, for as long as the listener is open.
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext c;
                try
                {
                    c = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    // GetContextAsync throws once Dispose closes the listener, and returning here
                    // ends the loop.
                    return;
                }
                // The incremented value is this request's ordinal, which picks both the status and
                // the body.
                int hit = Interlocked.Increment(ref _hits);
                c.Response.StatusCode = hit == 1 ? 503 : 200;
                byte[] body = Encoding.UTF8.GetBytes(hit == 1 ? "{\"errors\":[{\"message\":\"busy\"}]}" : "{\"data\":{\"synths\":[]}}");
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            }
        }

        private Task<string> Exchange(string operation, bool isQuery, IReadOnlyDictionary<string, object> variables)
        {
            TransferPolicy policy = TuneTransport.Policy;
            // The replay decision is made before the first attempt; for mutations it depends on
            // the variables, as the two GradeFinish tests show.
            bool replaySafe = TuneTransport.IsReplaySafe(policy, operation, isQuery, variables);
            Task<string> run = policy.RunAsync<string>(operation, replaySafe, async attempt =>
            {
                // A new request is built for each attempt, because each one is disposed when its
                // attempt ends.
                using var www = UnityWebRequest.Post(_url, new List<IMultipartFormSection>
                {
                    new MultipartFormDataSection("operations", Encoding.ASCII.GetBytes("{\"operationName\":\"" + operation + "\"}")),
                    new MultipartFormDataSection("map", "{ }"),
                }, UnityWebRequest.GenerateBoundary());
                TransferFailure failure = await UnityTransfer.SendAsync(www, policy, null, operation, attempt);
                // A null failure means the send succeeded, and the body is then read from the
                // download handler.
                return failure == null ? TransferAttempt<string>.Ok(www.downloadHandler.text) : TransferAttempt<string>.Failed(failure);
            }, null, _ => ZTask.CompletedTask).AsTask();
            var deadline = DateTime.UtcNow.AddSeconds(20);
            // Work queued on the player loop only moves while frames run, so the test thread runs
            // one frame every 5 ms; the 20-second deadline limits only this pumping, and the
            // caller awaits the returned task either way.
            while (!run.IsCompleted && DateTime.UtcNow < deadline)
            {
                // With no context, there is no player loop to run.
                if (PlayerLoopRunner.Context != null)
                {
                    PlayerLoopRunner.RunFrame();
                }
                Thread.Sleep(5);
            }
            return run;
        }

        [Fact]
        public async Task AQueryIsSentAgainAfterATransientFailure()
        {
            string body = await Exchange("GetSynths", true, new Dictionary<string, object>());

            Assert.Equal("{\"data\":{\"synths\":[]}}", body);
            // One 503, then one replay that got the 200.
            Assert.Equal(2, _hits);
        }

        [Fact]
        public async Task AMutationIsNotSentAgainButItsFailureReadsAsTransient()
        {
            Exception e = await Assert.ThrowsAnyAsync<Exception>(() => Exchange("SetInstrumentVolume", false, new Dictionary<string, object>()));

            // A mutation is not replay safe, so the 503 comes back as an exception after a single
            // request; it still counts as transient and the policy has already logged it.
            Assert.Equal(1, _hits);
            Assert.True(TransferFailure.FromException(e).Transient);
            Assert.True(TransferPolicy.FailureWasLogged(e));
        }

        [Fact]
        public async Task AGradeFinishWithItsAttemptIdIsSentAgain()
        {
            // The clientAttemptId under gf.exerciseResponse is what makes this mutation safe to
            // send again.
            var variables = new Dictionary<string, object>
            {
                ["gf"] = new Dictionary<string, object>
                {
                    ["exerciseResponse"] = new Dictionary<string, object> { ["clientAttemptId"] = "a1" },
                },
            };

            await Exchange("GradeFinish", false, variables);

            Assert.Equal(2, _hits);
        }

        [Fact]
        public async Task AGradeFinishWithoutAttemptIdIsNotSentAgain()
        {
            var variables = new Dictionary<string, object>
            {
                ["gf"] = new Dictionary<string, object> { ["exerciseResponse"] = new Dictionary<string, object>() },
            };

            // Without that id, GradeFinish is treated like any other mutation, and the first 503
            // fails the call.
            await Assert.ThrowsAnyAsync<Exception>(() => Exchange("GradeFinish", false, variables));

            Assert.Equal(1, _hits);
        }

        /// <summary>
        /// Closing the listener also ends the Serve loop.
        /// </summary>
        public void Dispose() => _listener.Close();
    }
}
