/*
 * Describes SignupTermsVersion as a parameterless API method returning a string under the None
 * policy with no roles. Invoke ignores args and the context, casts the target to AuthMutation and
 * returns the result of its SignupTermsVersion.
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
    public class SignupTermsVersionMutationDescriptor : ZMethodDescriptor
    {
        public SignupTermsVersionMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "SignupTermsVersion",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {

                }, typeof(string),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.None, new ZUserRole[0])
            ) { }

        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Auth.AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", o.GetType()))).SignupTermsVersion();
    }
}
