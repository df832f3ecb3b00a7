/*
 * Describes the string Id of a ScoreChunk as a settable, inherited type-map property. It is the
 * first descriptor ScoreChunkObjectDescriptor loads.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Api;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Types.Objects
{
    public class ScoreChunkObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        {
            IsSettable  = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Id; }
        /// <summary>
        /// Writes go through ZTypeDescriptor.RequireReference labelled "Id". Reads throw
        /// NullReferenceException naming the runtime type for any target that is not a ScoreChunk.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Id = ZTypeDescriptor.RequireReference<string>(val, "Id"); }
    }
}
