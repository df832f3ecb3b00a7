/*
 * Exposes SubmitLogFile to VirtualUser callers with fileName, clientId and txt strings plus a
 * firstLine int declared with default 0, returning a list of LogEntry. Invoke casts the target to
 * AuthMutation and forwards the four arguments in declared order.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class SubmitLogFileMutationDescriptor : ZMethodDescriptor
    {
        public SubmitLogFileMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "SubmitLogFile",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "fileName", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "clientId", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "txt", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "firstLine", typeof(int), 0, false, false, true),

                }, typeof(List<IZ.Core.Observability.Logging.LogEntry>),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.VirtualUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// The three strings each go through RequireReference under their own names. firstLine is
        /// unboxed, so a boxed 12 arrives as 12, a null becomes 0, and a boxed value of any other
        /// type throws InvalidCastException.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Auth.AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", o.GetType()))).SubmitLogFile(ZTypeDescriptor.RequireReference<string>(args[0], "fileName"), ZTypeDescriptor.RequireReference<string>(args[1], "clientId"), ZTypeDescriptor.RequireReference<string>(args[2], "txt"), (int) (args[3] ?? (object) 0));
    }
}
