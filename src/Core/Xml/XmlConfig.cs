/*
 * Holds two extension helpers: one loads a MusicXML file into a score and returns only the Score,
 * the other is a logging-builder hook.
 */
using System;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Sounds.Metronome;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Xml.MusicXml;

namespace Veldetro.Core.Xml
{
    public static class XmlConfig
    {
        static async Task<Score> CacheScore(this IZContext context, string filePath)
        {
            var res = await MusicXmlSongs.ScoreFromMusicXmlFile(context, filePath, null, null);
            return res.Score;
        }

        /// <summary>
        /// Returns the builder unchanged, so it adds no logging settings.
        /// </summary>
        public static TBuilder WithTuneXmlLogging<TBuilder>(this TBuilder c) where TBuilder : ZLogBuilder
        {
            return c;
        }
    }
}
