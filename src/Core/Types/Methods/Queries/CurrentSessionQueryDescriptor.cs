/*
 * Describes the CurrentSession query, which carries no authorize attribute and forwards an
 * optional Installation and InstallAttribution to AuthQuery.CurrentSession to get a TuneSession.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Types.Methods.Queries;

public class CurrentSessionQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "CurrentSession", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "install", typeof(Installation), nullable: true),
        new ZParameterDescriptor(typeMap, "attribution", typeof(InstallAttribution), nullable: true)
    ], returnType: typeof(TuneSession), [],
    ax: null)
{
    /// <summary>
    /// Each argument is taken with as, so a null or a value of another type reaches CurrentSession
    /// as null instead of throwing.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as AuthQuery ?? throw new NullReferenceException($"{o.GetType()} is not a AuthQuery")).CurrentSession(
    install: args[0] as Installation,
    attribution: args[1] as InstallAttribution);
}
