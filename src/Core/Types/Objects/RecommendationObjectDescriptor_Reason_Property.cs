/*
 * Describes the Reason string of a Recommendation as a settable type-map property whose setter
 * accepts null, with true as the last base argument.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Api;
using Veldetro.Core.Engagement;

namespace Veldetro.Core.Types.Objects
{
    public class RecommendationObjectDescriptor_Reason_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_Reason_Property(IZTypeMap typeMap) : base(typeMap, "Reason", "reason", typeof(string), default    , new System.Collections.Generic.HashSet<string>(),  default, true)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Reason; }
        /// <summary>
        /// The as-cast stores null both when val is null and when val is not a string. A value of
        /// the wrong type therefore clears Reason instead of throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Reason = val as string; }
    }
}
