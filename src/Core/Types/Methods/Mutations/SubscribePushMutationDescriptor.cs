/*
 * Declares SubscribePush for VirtualUser callers with one BrowserPushRegistration parameter and a
 * BrowserPushStatus result. Invoke casts the target to BrowserPushMutation and passes the
 * registration on after RequireReference under the name "registration".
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
    public class SubscribePushMutationDescriptor : ZMethodDescriptor
    {
        public SubscribePushMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "SubscribePush",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "registration", typeof(Veldetro.Core.Notifications.BrowserPushRegistration), null, false, false),

                }, typeof(Veldetro.Core.Notifications.BrowserPushStatus),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.VirtualUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// The target cast is evaluated before args[0] is read. A target of any other type
        /// therefore ends in a NullReferenceException naming its runtime type, whatever the
        /// registration slot holds.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Notifications.BrowserPushMutation ?? throw new NullReferenceException(string.Format("{0} is not a BrowserPushMutation", o.GetType()))).SubscribePush(ZTypeDescriptor.RequireReference<BrowserPushRegistration>(args[0], "registration"));
    }
}
