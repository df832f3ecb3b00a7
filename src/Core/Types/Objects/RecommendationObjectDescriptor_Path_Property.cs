/*
 * Exposes the string Path of a Recommendation to the type map as a settable property; its getter
 * and setter first cast the target to Recommendation.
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
    public class RecommendationObjectDescriptor_Path_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_Path_Property(IZTypeMap typeMap) : base(typeMap, "Path", "path", typeof(string), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Path; }
        /// <summary>
        /// Unlike Reason, which takes val as string, Path routes val through
        /// ZTypeDescriptor.RequireReference with the name "Path".
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Path = ZTypeDescriptor.RequireReference<string>(val, "Path"); }
    }
}
