/*
 * Maps the int Slot of a Recommendation into the type map as a settable property with a base
 * default of 0.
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
    public class RecommendationObjectDescriptor_Slot_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_Slot_Property(IZTypeMap typeMap) : base(typeMap, "Slot", "slot", typeof(int), 0    , new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Slot; }
        /// <summary>
        /// Null is stored as 0. Any other value must be exactly a boxed int: a boxed long such as
        /// 3L throws InvalidCastException on unboxing.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Slot = (int)(val ?? 0); }
    }
}
