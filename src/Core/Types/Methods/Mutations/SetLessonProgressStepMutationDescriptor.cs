/*
 * Registers "SetLessonProgressStep", forwarding a lessonStepId string to
 * LessonMutation.SetLessonProgressStep and declaring LessonProgress as the result, with an
 * ApiAuthorizeAttribute for the VirtualUser policy.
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
    /// Shares its LessonProgress result type with the SetLessonComplete descriptor but takes a step
    /// id instead of a lesson id. The "lessonStepId" string in Invoke mirrors the descriptor's
    /// parameter name.
    /// </summary>
    public class SetLessonProgressStepMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Lessons.LessonMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonMutation")).SetLessonProgressStep(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "lessonStepId"));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetLessonProgressStepMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetLessonProgressStep", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "lessonStepId", typeof(global::System.String))
        }, typeof(global::Veldetro.Core.Lessons.LessonProgress),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
        {
        }
    }
}
