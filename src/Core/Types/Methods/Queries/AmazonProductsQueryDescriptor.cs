/*
 * Describes the Admin-only AmazonProducts query with optional after and limit parameters,
 * returning a List of AmazonProduct, and forwards calls to WebPageQuery.AmazonProducts.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Products;

namespace Veldetro.Core.Types.Methods.Queries;

public class AmazonProductsQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "AmazonProducts", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "after", typeof(string), nullable: true),
        new ZParameterDescriptor(typeMap, "limit", typeof(int), nullable: true, defaultVal: 100)
    ], returnType: typeof(List<AmazonProduct>), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.Admin))
{
    /// <summary>
    /// after passes through as given or as null. A null limit reaches AmazonProducts as 0, while
    /// the default of 100 appears only in the parameter declaration.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as WebPageQuery ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageQuery")).AmazonProducts(
    after: args[0] as string,
    limit: (int?)args[1] ?? 0);
}
