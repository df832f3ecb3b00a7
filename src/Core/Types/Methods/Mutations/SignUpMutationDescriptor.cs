/*
 * Declares SignUp, which takes a SignUpArgs followed by install, attribution, terms, next-path and
 * marketing-consent parameters and returns a TuneSession. Invoke casts the target to AuthMutation
 * and calls its SignUp with all eight arguments in declared order. Unlike the other descriptors
 * here, the base call passes no ApiAuthorizeAttribute.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using Veldetro.Core.Auth;
using Veldetro.Core.Notifications;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class SignUpMutationDescriptor : ZMethodDescriptor
    {
        public SignUpMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "SignUp",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "args", typeof(IZ.Core.Auth.Args.SignUpArgs), null, false, false),
        new ZParameterDescriptor(typeMap, "install", typeof(IZ.Core.Auth.Installation), null, false, false, true),
        new ZParameterDescriptor(typeMap, "attribution", typeof(Veldetro.Core.Users.Installs.InstallAttribution), null, false, false, true),
        new ZParameterDescriptor(typeMap, "termsVersion", typeof(string), null, false, false, true),
        new ZParameterDescriptor(typeMap, "termsAccepted", typeof(bool?), null, false, false, true),
        new ZParameterDescriptor(typeMap, "next", typeof(string), null, false, false, true),
        new ZParameterDescriptor(typeMap, "marketingOptIn", typeof(bool?), null, false, false, true),
        new ZParameterDescriptor(typeMap, "marketingDefault", typeof(Veldetro.Core.Notifications.MarketingConsentRule?), null, false, false, true),

                }, typeof(Veldetro.Core.Auth.TuneSession),
                new HashSet<string>()
            ) { }

        /// <summary>
        /// Only args[0] goes through RequireReference. Every other argument is read with as, so a
        /// null or a value of a different type reaches SignUp as null instead of throwing. The two
        /// bool? slots and the MarketingConsentRule? slot use nullable as, so a boxed true in
        /// args[4] arrives as true, while a boxed string there arrives as null.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Auth.AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", o.GetType()))).SignUp(ZTypeDescriptor.RequireReference<SignUpArgs>(args[0], "args"), args[1] as IZ.Core.Auth.Installation, args[2] as InstallAttribution, args[3] as string, args[4] as bool?, args[5] as string, args[6] as bool?, args[7] as MarketingConsentRule?);
    }
}
