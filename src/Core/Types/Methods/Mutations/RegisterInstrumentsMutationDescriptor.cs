/*
 * Maps RegisterInstruments onto InstrumentMutation for callers under the VirtualUser policy. The
 * constructor lists an Installation and a list of InstrumentRegistration, with a list of
 * UserInstrument as the result, and Invoke passes both arguments through in that order.
 */
namespace Veldetro.Core.Types.Methods.Mutations
{
  using global::System;
  using global::System.Collections.Generic;
  using global::IZ.Core.Api;
  using global::IZ.Core.Contexts;
  using global::IZ.Core.Auth;
  using global::IZ.Core.Data.Attributes;
  using global::IZ.Core.Api.Types;
  public class RegisterInstrumentsMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Index 0 is install and index 1 is instruments; the Invoke below reads them by these
    /// positions.
    /// </summary>
    public RegisterInstrumentsMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RegisterInstruments", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"install", typeof(global::IZ.Core.Auth.Installation), null, false, false, false), new ZParameterDescriptor(typeMap, @"instruments", typeof(List<global::Veldetro.Core.Users.Instruments.InstrumentRegistration>), null, false, false, true)}, typeof(List<global::Veldetro.Core.Users.Instruments.UserInstrument>), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // Both arguments go through RequireReference together with their parameter names rather than
      // plain as-casts. The as-cast on the target means any object other than an
      // InstrumentMutation ends in a NullReferenceException carrying that object's type name.
      return (o as global::Veldetro.Core.Users.Instruments.InstrumentMutation ?? throw new NullReferenceException(string.Format("{0} is not a InstrumentMutation", o.GetType()))).RegisterInstruments(ZTypeDescriptor.RequireReference<global::IZ.Core.Auth.Installation>(args[0], "install"), ZTypeDescriptor.RequireReference<global::System.Collections.Generic.List<global::Veldetro.Core.Users.Instruments.InstrumentRegistration>>(args[1], "instruments"));
    }
  }
}
