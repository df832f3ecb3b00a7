/*
 * Describes the BrowserPushStatus query, which takes no arguments, requires the VirtualUser policy
 * and returns whatever BrowserPushQuery.BrowserPushStatus gives.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Notifications;

namespace Veldetro.Core.Types.Methods.Queries;

public class BrowserPushStatusQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "BrowserPushStatus", executionType: ApiExecutionType.Query,
    parameters: [], returnType: typeof(BrowserPushStatus), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.VirtualUser))
{
    /// <summary>
    /// Any target that is not a BrowserPushQuery throws a NullReferenceException naming its runtime
    /// type.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as BrowserPushQuery ?? throw new NullReferenceException($"{o.GetType()} is not a BrowserPushQuery")).BrowserPushStatus();
}
