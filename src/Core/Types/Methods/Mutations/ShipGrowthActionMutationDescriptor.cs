/*
 * Registers ShipGrowthAction for Admin callers with an actionId string, a reverted flag declared
 * with default false and a note string, returning an AdminGrowthAction. Invoke casts the target to
 * AdminMutation and forwards the three arguments by position.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class ShipGrowthActionMutationDescriptor : ZMethodDescriptor
    {
        public ShipGrowthActionMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "ShipGrowthAction",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "actionId", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "reverted", typeof(bool), false, false, false, true),
        new ZParameterDescriptor(typeMap, "note", typeof(string), null, false, false, true),

                }, typeof(Veldetro.Core.Analytics.AdminGrowthAction),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.Admin, new ZUserRole[0])
            ) { }

        /// <summary>
        /// A null reverted becomes false, the same value as its declared default. note is read with
        /// as, so a null or non-string value is passed on as null. actionId goes through
        /// RequireReference under its own name.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Analytics.AdminMutation ?? throw new NullReferenceException(string.Format("{0} is not a AdminMutation", o.GetType()))).ShipGrowthAction(ZTypeDescriptor.RequireReference<string>(args[0], "actionId"), (bool) (args[1] ?? (object) false), args[2] as string);
    }
}
