/*
 * Registers "SaveSynthPatch", which hands a SynthPatchInput from args[0] to
 * SynthMutation.SaveSynthPatch and declares InstrumentSynthFile as the result, under an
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
    /// Invoke converts the target with as rather than a direct cast, so a wrong target type shows
    /// up as a NullReferenceException carrying the actual type name instead of an
    /// InvalidCastException.
    /// </summary>
    public class SaveSynthPatchMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Synths.SynthMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthMutation")).SaveSynthPatch(ZTypeDescriptor.RequireReference<global::Veldetro.Core.Synths.SynthPatchInput>(args[0], "input"));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SaveSynthPatchMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SaveSynthPatch", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "input", typeof(global::Veldetro.Core.Synths.SynthPatchInput))
        }, typeof(global::Veldetro.Core.Synths.InstrumentSynthFile),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }
    }
}
