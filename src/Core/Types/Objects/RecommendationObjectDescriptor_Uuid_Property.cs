/*
 * Describes the string Uuid of a Recommendation as an inherited type-map property with only a
 * getter, ignored for both input and output.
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
    public class RecommendationObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        {
            IsInputIgnored  = true;
            IsOutputIgnored = true;
            IsInherited     = true;
        }

        /// <summary>
        /// There is no SetValue override and IsSettable is not set, so nothing in this descriptor
        /// writes Uuid.
        /// </summary>
        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Uuid; }
    }
}
