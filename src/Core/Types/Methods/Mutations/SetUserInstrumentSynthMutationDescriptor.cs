/*
 * Binds "SetUserInstrumentSynth" to SynthMutation.SetUserInstrumentSynth under an
 * ApiAuthorizeAttribute for the VirtualUser policy, declaring UserInstrument as the result.
 * instrumentId and synthId go through RequireReference. shareKey and contract are declared with
 * the extra arguments null, false, false, true and are read with as.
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
    /// Because contract is read with as, a null contract, or a boxed value that is not an Int32
    /// such as a boxed Int64 7, reaches the target as a null Int32? instead of throwing. Required
    /// numeric arguments in sibling descriptors throw in that case instead.
    /// </summary>
    public class SetUserInstrumentSynthMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Synths.SynthMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthMutation")).SetUserInstrumentSynth(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "instrumentId"), ZTypeDescriptor.RequireReference<global::System.String>(args[1], "synthId"), args[2] as global::System.String, args[3] as global::System.Int32?);

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetUserInstrumentSynthMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetUserInstrumentSynth", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "instrumentId", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "synthId", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "shareKey", typeof(global::System.String), null, false, false, true),
            new ZParameterDescriptor(typeMap, "contract", typeof(global::System.Int32?), null, false, false, true)
        }, typeof(global::Veldetro.Core.Users.Instruments.UserInstrument),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
        {
        }
    }
}
