/*
 * Describes the CompletedDownloadReceipt query for the UnconfirmedUser policy, taking required
 * pageId and actionId strings and returning a DownloadFlowReceipt from AuthQuery.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Types.Methods.Queries;

public class CompletedDownloadReceiptQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "CompletedDownloadReceipt", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "pageId", typeof(string)),
        new ZParameterDescriptor(typeMap, "actionId", typeof(string))
    ], returnType: typeof(DownloadFlowReceipt), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.UnconfirmedUser))
{
    /// <summary>
    /// Both arguments go through RequireReference with names matching the declared parameters.
    /// pageId is args[0] and actionId is args[1], so reordering the declarations without changing
    /// this call would cross the two ids.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as AuthQuery ?? throw new NullReferenceException($"{o.GetType()} is not a AuthQuery")).CompletedDownloadReceipt(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"),
            ZTypeDescriptor.RequireReference<string>(args[1], "actionId"));
}
