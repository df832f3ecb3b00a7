/*
 * Exposes SubscriptionCheckout to VirtualUser callers with a plan string plus returnPath and
 * userId strings, returning a string. Invoke casts the target to AuthMutation and forwards all
 * three values by position.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class SubscriptionCheckoutMutationDescriptor : ZMethodDescriptor
    {
        public SubscriptionCheckoutMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "SubscriptionCheckout",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "plan", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "returnPath", typeof(string), null, false, false, true),
        new ZParameterDescriptor(typeMap, "userId", typeof(string), null, false, false, true),

                }, typeof(string),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.VirtualUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// Only plan goes through RequireReference. returnPath and userId are read with as, so a
        /// null or non-string value in either slot is passed on as null rather than throwing.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Auth.AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", o.GetType()))).SubscriptionCheckout(ZTypeDescriptor.RequireReference<string>(args[0], "plan"), args[1] as string, args[2] as string);
    }
}
