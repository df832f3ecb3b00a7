/*
 * Describes the nullable ushort IntroVoice of a ScoreChunk as a settable type-map property whose
 * last base argument is true.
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
    public class ScoreChunkObjectDescriptor_IntroVoice_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_IntroVoice_Property(IZTypeMap typeMap) : base(typeMap, "IntroVoice", "introVoice", typeof(ushort?), default    , new System.Collections.Generic.HashSet<string>(),  default,  true)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).IntroVoice; }
        /// <summary>
        /// The as-cast keeps null as null. Anything that is not a boxed ushort, such as a boxed int
        /// 1, also becomes null instead of throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).IntroVoice = val as ushort?; }
    }
}
