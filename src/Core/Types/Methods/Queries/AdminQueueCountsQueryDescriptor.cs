/*
 * Registers the parameterless AdminQueueCounts query under the Admin policy and forwards calls to
 * AdminQuery, returning its AdminQueueCounts result.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Methods.Queries;

public class AdminQueueCountsQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "AdminQueueCounts", executionType: ApiExecutionType.Query,
    parameters: [], returnType: typeof(AdminQueueCounts), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.Admin))
{
    /// <summary>
    /// The target object must be an AdminQuery; any other type throws a NullReferenceException with
    /// its runtime type in the message.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as AdminQuery ?? throw new NullReferenceException($"{o.GetType()} is not a AdminQuery")).AdminQueueCounts();
}
