/*
 * Binds the API method "SaveSynth" to SynthMutation.SaveSynth with a single SynthInput parameter
 * called "input". It declares InstrumentSynthesizer as the result type and attaches an
 * ApiAuthorizeAttribute for the ConfirmedUser policy.
 */
using IZ.Core.Api;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Mutations
{
    /// <summary>
    /// The name "input" passed to RequireReference in Invoke repeats the descriptor's parameter
    /// name, so a rename has to update both strings to keep them matching.
    /// </summary>
    public class SaveSynthMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Synths.SynthMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthMutation")).SaveSynth(ZTypeDescriptor.RequireReference<global::Veldetro.Core.Synths.SynthInput>(args[0], "input"));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SaveSynthMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SaveSynth", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "input", typeof(global::Veldetro.Core.Synths.SynthInput))
        }, typeof(global::Veldetro.Core.Synths.InstrumentSynthesizer),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }
    }
}
