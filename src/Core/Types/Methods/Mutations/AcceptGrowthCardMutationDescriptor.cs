/*
 * Registers the AcceptGrowthCard operation with the API type map and routes each call to
 * AdminMutation.AcceptGrowthCard. The constructor fixes the operation name, three parameters, the
 * AdminGrowthCard result type and a ZPolicy.Admin authorization rule. Invoke then reads the
 * positional argument array in the same order the parameter list declares.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class AcceptGrowthCardMutationDescriptor : ZMethodDescriptor
    {
        public AcceptGrowthCardMutationDescriptor(IZTypeMap typeMap)
          : base(typeMap, "AcceptGrowthCard", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // The last flag is false for cardId and key, the two values Invoke checks with
          // RequireReference, and true for variants, which Invoke casts to List<string> without a
          // check.
          new ZParameterDescriptor(typeMap, "cardId", typeof (string), (object) null, false, false, false),
          new ZParameterDescriptor(typeMap, "key", typeof (string), (object) null, false, false, false),
          new ZParameterDescriptor(typeMap, "variants", typeof (List<string>), (object) null, false, false, true)
        }, typeof (AdminGrowthCard), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }

        /// <summary>
        /// cardId and key pass through RequireReference, in parameter order; variants may be null.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as AdminMutation ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (AdminMutation)))).AcceptGrowthCard(ZTypeDescriptor.RequireReference<string>(args[0], "cardId"), ZTypeDescriptor.RequireReference<string>(args[1], "key"), (List<string>) args[2]);
    }
}
