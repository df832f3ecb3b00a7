/*
 * Exposes AdminQuery.SocialPosts as the admin-only SocialPosts query, returning a list of
 * AdminSocialPost. Invoke converts six positional arguments into SocialPosts' typed parameters in
 * the declared order, so reordering this list means reordering the casts in Invoke too.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Queries
{
    public class SocialPostsQueryDescriptor : ZMethodDescriptor
    {
        public SocialPostsQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "SocialPosts", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // decided is declared with false and limit with 100. recent is a nullable bool, also
          // declared with false.
          new ZParameterDescriptor(typeMap, "decided", typeof (bool), (object) false, false, false, true),
          new ZParameterDescriptor(typeMap, "limit", typeof (int), (object) 100, false, false, true),
          new ZParameterDescriptor(typeMap, "platform", typeof (string), (object) null, false, false, true),
          new ZParameterDescriptor(typeMap, "cursor", typeof (string), (object) null, false, false, true),
          new ZParameterDescriptor(typeMap, "state", typeof (string), (object) null, false, false, true),
          new ZParameterDescriptor(typeMap, "recent", typeof (bool?), (object) false, false, false, true)
        }, typeof (List<AdminSocialPost>), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }

        /// <summary>
        /// A null decided becomes false and a null limit becomes 0. The three string arguments use
        /// as casts, so values of the wrong type become null. recent uses as bool?, so a boxed bool
        /// passes through, while anything else, including null, arrives as null rather than the
        /// false given in the descriptor.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as AdminQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (AdminQuery)))).SocialPosts((bool) (args[0] ?? (object) false), (int) (args[1] ?? (object) 0), args[2] as string, args[3] as string, args[4] as string, args[5] as bool?);
    }
}
