/*
 * Describes the AdminScores query, with four optional parameters and the Admin policy. On Invoke
 * it unpacks the positional argument array in that same order and calls
 * ScoreVersionQuery.AdminScores.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Methods.Queries;

public class AdminScoresQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "AdminScores", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "filter", typeof(AdminScoreFilter), nullable: true, defaultVal: AdminScoreFilter.Catalogue),
        new ZParameterDescriptor(typeMap, "search", typeof(string), nullable: true),
        new ZParameterDescriptor(typeMap, "after", typeof(string), nullable: true),
        new ZParameterDescriptor(typeMap, "first", typeof(int), nullable: true, defaultVal: 50)
    ], returnType: typeof(AdminScoreList), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.Admin))
{
    /// <summary>
    /// args follows the order of the parameters list, so filter is args[0] and first is args[3]. A
    /// null filter becomes Unknown and a null first becomes 0, not the declared defaults Catalogue
    /// and 50.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as ScoreVersionQuery ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreVersionQuery")).AdminScores(
    filter: (AdminScoreFilter?)args[0] ?? AdminScoreFilter.Unknown,
    search: args[1] as string,
    after: args[2] as string,
    first: (int?)args[3] ?? 0);
}
