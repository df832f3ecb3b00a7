/*
 * Maps the Kind member of a Recommendation, a RecommendationKind enum, into the type map as a
 * settable property that is read and written by casting the target.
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
    public class RecommendationObjectDescriptor_Kind_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_Kind_Property(IZTypeMap typeMap) : base(typeMap, "Kind", "kind", typeof(RecommendationKind), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Kind; }
        /// <summary>
        /// A null val becomes RecommendationKind.Unknown. Any other value must unbox to
        /// RecommendationKind, or the cast throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Kind = (RecommendationKind)(val ?? RecommendationKind.Unknown); }
    }
}
