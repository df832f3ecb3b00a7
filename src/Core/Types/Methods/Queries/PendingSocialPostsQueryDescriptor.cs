/*
 * Exposes AdminQuery.PendingSocialPosts as an API query named PendingSocialPosts. It takes one
 * string parameter, platform, returns an AdminSocialQueueCount and carries an
 * ApiAuthorizeAttribute with the Admin policy and no roles. Invoke casts the target object and
 * forwards the first argument to it.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using global::Veldetro.Core.Analytics;
using global::Veldetro.Core.Api.Types;
using global::Veldetro.Core.Api.Types.Enums;
using global::Veldetro.Core.Services;
using Microsoft.Extensions.DependencyInjection;
namespace Veldetro.Core.Types.Methods.Queries
{
	public class PendingSocialPostsQueryDescriptor : ZMethodDescriptor
	{
		public PendingSocialPostsQueryDescriptor(IZTypeMap typeMap)
			: base(typeMap, "PendingSocialPosts", ApiExecutionType.Query, new List<ZParameterDescriptor> {new ZParameterDescriptor(typeMap, "platform", typeof(String))}, typeof(AdminSocialQueueCount), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin, Array.Empty<ZUserRole>()))
		{
		}

		/// <summary>
		/// Throws NullReferenceException naming the type when the target is not an AdminQuery. The
		/// argument goes through RequireReference&lt;String&gt; under the name platform.
		/// </summary>
		public override object Invoke(IZContext context, object o, params object[] args)
		{
			AdminQuery? obj = o as AdminQuery
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminQuery");
			return obj.PendingSocialPosts(ZTypeDescriptor.RequireReference<String>(args[0], "platform"));
		}
	}
}
