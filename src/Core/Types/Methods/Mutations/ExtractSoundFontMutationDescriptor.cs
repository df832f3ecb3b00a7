/*
 * Routes ExtractSoundFont to SynthMutation.ExtractSoundFont, passing two string ids and integer
 * bank and preset numbers. The method is open to ZPolicy.ConfirmedUser and returns a
 * SoundFontExtract.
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
  public class ExtractSoundFontMutationDescriptor : ZMethodDescriptor
  {
    public ExtractSoundFontMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "ExtractSoundFont", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "fileId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "uploadId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "bank", typeof (int), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "preset", typeof (int), (object) null, false, false, false)
      }, typeof (SoundFontExtract), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // Here fileId and uploadId are read with as string instead of RequireReference, so a null or
      // non-string slot reaches ExtractSoundFont as null. bank and preset default to 0 when null;
      // for example, args of ("f", null, null, 5) give ExtractSoundFont("f", null, 0, 5).
      return (o as SynthMutation ?? throw new NullReferenceException(string.Format("{0} is not a SynthMutation", (object) ((object) o).GetType()))).ExtractSoundFont(args[0] as string, args[1] as string, (int) (args[2] ?? (object) 0), (int) (args[3] ?? (object) 0));
    }
  }
}
