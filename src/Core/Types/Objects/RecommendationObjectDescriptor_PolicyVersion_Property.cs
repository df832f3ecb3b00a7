/*
 * Registers a Recommendation's PolicyVersion string as a settable type-map property, with get and
 * set overrides that cast the target object.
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
    public class RecommendationObjectDescriptor_PolicyVersion_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The last base argument is left at default here. The Reason descriptor passes true in the
        /// same slot, and its setter takes val as string.
        /// </summary>
        public RecommendationObjectDescriptor_PolicyVersion_Property(IZTypeMap typeMap) : base(typeMap, "PolicyVersion", "policyVersion", typeof(string), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).PolicyVersion; }
        public override void SetValue(object o, object val)
        { (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).PolicyVersion = ZTypeDescriptor.RequireReference<string>(val, "PolicyVersion"); }
    }
}
