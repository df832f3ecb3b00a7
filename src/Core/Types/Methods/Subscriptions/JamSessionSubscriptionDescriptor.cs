/*
 * Describes the JamSession method under the VirtualUser policy, registered with the Query
 * execution type. It takes a key and a messageId and forwards both to JamSubscription.JamSession,
 * yielding a JamMessage.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Types.Methods.Subscriptions;

public class JamSessionSubscriptionDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap,
    name: "JamSession", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "key", typeof(string), null, true, false, false),
        new ZParameterDescriptor(typeMap, "messageId", typeof(string), null, false, true, false)
    ], returnType: typeof(JamMessage), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.VirtualUser))
{
    /// <summary>
    /// Both values pass through RequireReference, including messageId.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as JamSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a JamSubscription")).JamSession(ZTypeDescriptor.RequireReference<string>(args[0], "key"),
            ZTypeDescriptor.RequireReference<string>(args[1], "messageId"));
}
