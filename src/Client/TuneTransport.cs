using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils.Http;

namespace Veldetro.Client
{
    /// <summary>
    /// The app's transfer policy and its rule for GraphQL: queries may be sent again, mutations
    /// only when named safe, and a grade finish only when it carries its replay key.
    /// </summary>
    public static class TuneTransport
    {
        public const string GradeFinishOperation = "GradeFinish";

        public static TransferPolicy Policy { get; } = new TransferPolicy(retrySafe: new[]
        {
            ScoreUploadPut,
            HeldSynthFileGet,
            SocketHandshake.Operation,
        });

        private const string ScoreUploadPut = "ScoreVersionPut";

        private const string HeldSynthFileGet = "HeldSynthFileGet";

        public static bool IsReplaySafe(TransferPolicy policy, string operation, bool isQuery, IReadOnlyDictionary<string, object> variables) =>
            policy.IsRetrySafe(operation, isQuery)
            || (operation == GradeFinishOperation && GradeFinishReplay.CarriesReplayKey(variables));

        public static void LogGraphQlFailure(IZLogger log, Exception e, string operation)
        {
            if (!TransferPolicy.FailureWasLogged(e))
            {
                ZContexts.Warning(log, e, "[GQL] {op} failed: {type}", operation, e.GetType().Name);
            }
        }
    }
}
