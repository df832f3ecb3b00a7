/*
 * Describes a Recommendation's EventProperties, a string-keyed dictionary of objects, as a
 * type-map entry that is ignored for input and output and is inherited. It has no IsSettable flag
 * and no SetValue override.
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
    public class RecommendationObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        {
            IsInputIgnored  = true;
            IsOutputIgnored = true;
            IsInherited     = true;
        }

        /// <summary>
        /// Casts the target the same way as the other Recommendation descriptors, so a target of
        /// the wrong type throws NullReferenceException.
        /// </summary>
        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).EventProperties; }
    }
}
