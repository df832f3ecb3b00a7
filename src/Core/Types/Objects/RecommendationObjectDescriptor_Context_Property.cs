/*
 * Describes the Context member of a Recommendation for the type map. It is an IZContext value that
 * both getter and setter reach by casting the target object, and it is flagged settable and
 * inherited but ignored for input and output.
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
    public class RecommendationObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        {
            IsInputIgnored  = true;
            IsOutputIgnored = true;
            IsSettable      = true;
            IsInherited     = true;
        }

        /// <summary>
        /// A null target fails inside o.GetType() while the message is being built. Any other
        /// target that is not a Recommendation throws NullReferenceException naming its runtime
        /// type.
        /// </summary>
        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Context; }
        public override void SetValue(object o, object val)
        { (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context"); }
    }
}
