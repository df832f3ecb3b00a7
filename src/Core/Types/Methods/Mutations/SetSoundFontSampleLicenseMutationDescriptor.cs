/*
 * Registers "SetSoundFontSampleLicense", passing an id, a License and an attributionLine to
 * SynthMutation.SetSoundFontSampleLicense and declaring SoundFontSample as the result, under an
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
    /// Arguments are handled three ways: id goes through RequireReference, a null license becomes
    /// License.Unknown, and attributionLine is read with as, so a null one reaches the target as
    /// null. Descriptor order must stay id, license, attributionLine to match the args indices.
    /// </summary>
    public class SetSoundFontSampleLicenseMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Synths.SynthMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthMutation")).SetSoundFontSampleLicense(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "id"), (global::Veldetro.Core.Songs.License)(args[1] ?? global::Veldetro.Core.Songs.License.Unknown), args[2] as global::System.String);

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetSoundFontSampleLicenseMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetSoundFontSampleLicense", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "id", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "license", typeof(global::Veldetro.Core.Songs.License)),
            new ZParameterDescriptor(typeMap, "attributionLine", typeof(global::System.String), null, false, false, true)
        }, typeof(global::Veldetro.Core.Synths.SoundFontSample),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }
    }
}
