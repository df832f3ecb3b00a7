/*
 * Wires the ForkSynth API method to SynthMutation.ForkSynth, requiring ZPolicy.ConfirmedUser and
 * returning an InstrumentSynthesizer. It declares sourceId, newName and operationId, then shareKey
 * with its last flag set.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class ForkSynthMutationDescriptor : ZMethodDescriptor
  {
    public ForkSynthMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "ForkSynth", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "sourceId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "newName", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "operationId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "shareKey", typeof (string), (object) null, false, false, true)
      }, typeof (InstrumentSynthesizer), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The first three strings pass through RequireReference with their declared names. shareKey
      // is the one entry whose last descriptor flag is true, and it is read with as string, so a
      // missing value arrives as null. Moving a descriptor in the list shifts every later args
      // index here, and since all four are strings nothing catches the mismatch at compile time.
      return (o as SynthMutation ?? throw new NullReferenceException(string.Format("{0} is not a SynthMutation", (object) ((object) o).GetType()))).ForkSynth(ZTypeDescriptor.RequireReference<string>(args[0], "sourceId"), ZTypeDescriptor.RequireReference<string>(args[1], "newName"), ZTypeDescriptor.RequireReference<string>(args[2], "operationId"), args[3] as string);
    }
  }
}
