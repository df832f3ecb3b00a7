/*
 * Maps the API method "SaveSoundFont" onto SynthMutation.SaveSoundFont, passing args[0] through
 * RequireReference as a SoundFontInput named "input" and declaring SoundFont as the result type.
 * The constructor attaches an ApiAuthorizeAttribute for the ConfirmedUser policy.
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
    /// Invoke accepts only a SynthMutation target; any other object makes it throw
    /// NullReferenceException, whose message names that object's runtime type.
    /// </summary>
    public class SaveSoundFontMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Synths.SynthMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthMutation")).SaveSoundFont(ZTypeDescriptor.RequireReference<global::Veldetro.Core.Synths.SoundFontInput>(args[0], "input"));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SaveSoundFontMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SaveSoundFont", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "input", typeof(global::Veldetro.Core.Synths.SoundFontInput))
        }, typeof(global::Veldetro.Core.Synths.SoundFont),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }
    }
}
