/*
 * Describes the Admin-only AttemptFeedback query, which takes a required since time plus optional
 * cursor and limit. It forwards them by position to AdminQuery.AttemptFeedback to get an
 * AttemptFeedbackPage.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Methods.Queries;

public class AttemptFeedbackQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "AttemptFeedback", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "since", typeof(DateTime)),
        new ZParameterDescriptor(typeMap, "cursor", typeof(string), nullable: true),
        new ZParameterDescriptor(typeMap, "limit", typeof(int), nullable: true, defaultVal: 50)
    ], returnType: typeof(AttemptFeedbackPage), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.Admin))
{
    /// <summary>
    /// since is declared non-nullable, but a null here still becomes default(DateTime), that is
    /// DateTime.MinValue. A null limit becomes 0 rather than 50.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as AdminQuery ?? throw new NullReferenceException($"{o.GetType()} is not a AdminQuery")).AttemptFeedback(
    since: (DateTime?)args[0] ?? new DateTime(),
    cursor: args[1] as string,
    limit: (int?)args[2] ?? 0);
}
