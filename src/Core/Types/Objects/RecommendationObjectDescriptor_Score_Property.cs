/*
 * Describes the double Score of a Recommendation as a settable type-map property whose base
 * default value is 0d.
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
    public class RecommendationObjectDescriptor_Score_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(double), 0d    , new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Score; }
        /// <summary>
        /// Null becomes 0.0. A non-null val must be a boxed double, so a boxed int or float fails
        /// the unboxing cast with InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Score = (double)(val ?? default(double)); }
    }
}
