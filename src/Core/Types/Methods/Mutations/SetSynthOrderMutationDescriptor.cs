/*
 * Maps "SetSynthOrder" to SynthMutation.SetSynthOrder under an ApiAuthorizeAttribute for the Admin
 * policy. It takes a synthId string and an Int16 publicOrder and declares InstrumentSynthesizer as
 * the result.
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
    /// A null publicOrder becomes (short)0. The cast on the literal makes the fallback a boxed
    /// Int16; a plain 0 would box as Int32, and the unboxing cast to Int16 would then throw
    /// InvalidCastException.
    /// </summary>
    public class SetSynthOrderMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Synths.SynthMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthMutation")).SetSynthOrder(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "synthId"), (global::System.Int16)(args[1] ?? (short)0));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetSynthOrderMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetSynthOrder", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "synthId", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "publicOrder", typeof(global::System.Int16))
        }, typeof(global::Veldetro.Core.Synths.InstrumentSynthesizer),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }
    }
}
