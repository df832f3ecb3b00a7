/*
 * Describes the ushort MelodyIntroVoice of a ScoreChunk as a getter-only type-map property ignored
 * for input and output, with a base default of (ushort)0.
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
    public class ScoreChunkObjectDescriptor_MelodyIntroVoice_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_MelodyIntroVoice_Property(IZTypeMap typeMap) : base(typeMap, "MelodyIntroVoice", "melodyIntroVoice", typeof(ushort), (ushort)0, new System.Collections.Generic.HashSet<string>(),  default, default)
        {
            IsInputIgnored  = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Unlike IntroVoice, this member is a non-nullable ushort with no setter override, so the
        /// descriptor only reads it.
        /// </summary>
        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).MelodyIntroVoice; }
    }
}
