/*
 * Exposes AuthMutation.SetMusicVisualization as "SetMusicVisualization" under an
 * ApiAuthorizeAttribute for the VirtualUser policy, with MusicDisplayResult as the declared
 * result. It takes an EngravingVisualization value and an expectedValue of the nullable form of
 * the same enum.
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
    /// The two arguments are read differently. A null value becomes EngravingVisualization.None
    /// before unboxing, while expectedValue is read with as, so a null expectedValue reaches the
    /// target as null rather than as None.
    /// </summary>
    public class SetMusicVisualizationMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Auth.AuthMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a AuthMutation")).SetMusicVisualization((global::Veldetro.Core.Engraving.EngravingVisualization)(args[0] ?? global::Veldetro.Core.Engraving.EngravingVisualization.None), args[1] as global::Veldetro.Core.Engraving.EngravingVisualization?);

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetMusicVisualizationMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetMusicVisualization", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "value", typeof(global::Veldetro.Core.Engraving.EngravingVisualization)),
            new ZParameterDescriptor(typeMap, "expectedValue", typeof(global::Veldetro.Core.Engraving.EngravingVisualization?), null, false, false, true)
        }, typeof(global::Veldetro.Core.Users.MusicDisplayResult),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
        {
        }
    }
}
