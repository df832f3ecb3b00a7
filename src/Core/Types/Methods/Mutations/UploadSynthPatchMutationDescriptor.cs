/*
 * Exposes UploadSynthPatch to ConfirmedUser callers with one package string and an
 * InstrumentSynthesizer result. Invoke casts the target to SynthMutation and forwards the package
 * after RequireReference under the name "package".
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
    public class UploadSynthPatchMutationDescriptor : ZMethodDescriptor
    {
        public UploadSynthPatchMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "UploadSynthPatch",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "package", typeof(string), null, false, false),

                }, typeof(Veldetro.Core.Synths.InstrumentSynthesizer),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// The target cast happens before args[0] is read. A wrong target type therefore fails with
        /// a NullReferenceException naming that type, whatever the package slot holds.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Synths.SynthMutation ?? throw new NullReferenceException(string.Format("{0} is not a SynthMutation", o.GetType()))).UploadSynthPatch(ZTypeDescriptor.RequireReference<string>(args[0], "package"));
    }
}
