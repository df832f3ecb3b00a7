/*
 * Declares UnsubscribePush, a parameterless method for VirtualUser callers that returns a
 * BrowserPushStatus. Invoke ignores args and context, casts the target to BrowserPushMutation and
 * returns the result of its UnsubscribePush.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Notifications;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class UnsubscribePushMutationDescriptor : ZMethodDescriptor
    {
        public UnsubscribePushMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "UnsubscribePush",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {

                }, typeof(Veldetro.Core.Notifications.BrowserPushStatus),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.VirtualUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// A target that is not a BrowserPushMutation throws NullReferenceException with its
        /// runtime type in the message.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Notifications.BrowserPushMutation ?? throw new NullReferenceException(string.Format("{0} is not a BrowserPushMutation", o.GetType()))).UnsubscribePush();
    }
}
