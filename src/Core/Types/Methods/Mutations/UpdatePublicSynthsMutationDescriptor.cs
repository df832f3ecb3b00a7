/*
 * Describes UpdatePublicSynths, a parameterless Admin method returning a list of
 * InstrumentSynthesizer. Invoke ignores args and context, casts the target to SynthMutation and
 * returns the result of its UpdatePublicSynths. When the cast yields null, it throws
 * NullReferenceException naming the target's runtime type.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class UpdatePublicSynthsMutationDescriptor : ZMethodDescriptor
    {
        public UpdatePublicSynthsMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "UpdatePublicSynths",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {

                }, typeof(List<Veldetro.Core.Synths.InstrumentSynthesizer>),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.Admin, new ZUserRole[0])
            ) { }

        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Synths.SynthMutation ?? throw new NullReferenceException(string.Format("{0} is not a SynthMutation", o.GetType()))).UpdatePublicSynths();
    }
}
