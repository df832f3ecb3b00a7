/*
 * Exposes the string Title of a Recommendation to the type map as a settable property. Both reads
 * and writes cast the target to Recommendation.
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
    public class RecommendationObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Title; }
        /// <summary>
        /// The incoming value is checked by ZTypeDescriptor.RequireReference, labelled "Title",
        /// rather than being cast directly. A target that is not a Recommendation throws before the
        /// value is used.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Title = ZTypeDescriptor.RequireReference<string>(val, "Title"); }
    }
}
