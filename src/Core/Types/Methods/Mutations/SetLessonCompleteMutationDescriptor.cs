/*
 * Binds "SetLessonComplete" to LessonMutation.SetLessonComplete with one lessonId string, declares
 * LessonProgress as the result and attaches an ApiAuthorizeAttribute for the VirtualUser policy.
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
    /// The target object is checked before args[0] is read, so a wrong target type reports
    /// NullReferenceException even when args is empty.
    /// </summary>
    public class SetLessonCompleteMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Lessons.LessonMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonMutation")).SetLessonComplete(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "lessonId"));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetLessonCompleteMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetLessonComplete", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "lessonId", typeof(global::System.String))
        }, typeof(global::Veldetro.Core.Lessons.LessonProgress),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
        {
        }
    }
}
