/*
 * Describes the Log member of a Recommendation, an IZLogger, as an inherited descriptor with only
 * a getter, ignored for input and output.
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
    public class RecommendationObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        {
            IsInputIgnored  = true;
            IsOutputIgnored = true;
            IsInherited     = true;
        }

        /// <summary>
        /// Returns the logger the Recommendation holds. A target of any other type throws
        /// NullReferenceException with that type in the message.
        /// </summary>
        public override object GetValue(object o)
        { return (o as Recommendation ?? throw new NullReferenceException($"{o.GetType()} is not a Recommendation")).Log; }
    }
}
