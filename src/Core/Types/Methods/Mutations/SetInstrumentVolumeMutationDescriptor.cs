/*
 * Exposes InstrumentMutation.SetInstrumentVolume as "SetInstrumentVolume" under an
 * ApiAuthorizeAttribute for the VirtualUser policy. It takes an instrumentId string and an Int16
 * volume and declares UserInstrument as the result.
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
    /// A null volume in args[1] is replaced by (short)0, so a missing value is passed as 0. The
    /// boxed value must be exactly Int16, so a boxed Int32 such as 50 throws InvalidCastException.
    /// </summary>
    public class SetInstrumentVolumeMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Users.Instruments.InstrumentMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentMutation")).SetInstrumentVolume(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "instrumentId"), (global::System.Int16)(args[1] ?? (short)0));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetInstrumentVolumeMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetInstrumentVolume", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "instrumentId", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "volume", typeof(global::System.Int16))
        }, typeof(global::Veldetro.Core.Users.Instruments.UserInstrument),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
        {
        }
    }
}
