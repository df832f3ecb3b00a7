/*
 * Describes the CurrentUser query, which has no authorize attribute and a single optional
 * Installation, forwarded to AuthQuery.CurrentUser to return a TuneUser.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Methods.Queries;

public class CurrentUserQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "CurrentUser", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "install", typeof(Installation), nullable: true)
    ], returnType: typeof(TuneUser), [],
    ax: null)
{
    /// <summary>
    /// A missing or wrongly typed install argument is passed on as null through the as cast.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as AuthQuery ?? throw new NullReferenceException($"{o.GetType()} is not a AuthQuery")).CurrentUser(
    install: args[0] as Installation);
}
