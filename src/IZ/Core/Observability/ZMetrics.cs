/*
 * Lets any object emit counters, histograms and gauges. Each call resolves a context from the
 * source, then asks that context's service provider for IZMetrics. When the context, its provider
 * or the service is missing, the value goes out as a verbose "[METRIC]" line instead, through the
 * context's logger or ZEnv.Log when there is no context.
 */
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Observability.Metrics;

namespace IZ.Core.Observability
{
    /// <summary>
    /// Records metrics through the <see cref="IZMetrics"/> of the source's context; without one the
    /// value is only logged. The source is a context or an object in one.
    /// </summary>
    public static class ZMetrics
    {
        /// <summary>
        /// Metric names are dotted paths under Root; PlayTimeGroup, for instance, is
        /// "tune.play.time".
        /// </summary>
        public const string Root = "tune";
        public const string SysGroup = Root + ".sys";
        public const string PlayGroup = Root + ".play";
        public const string PlaySessionGroup = PlayGroup + ".session";
        public const string PlayTimeGroup = PlayGroup + ".time";
        public const string PlayScoreGroup = PlayGroup + ".score";
        public const string PlayPointsGroup = PlayGroup + ".points";
        public const string GradeNotesGroup = Root + ".grade.notes";
        public const string GradeScoresGroup = Root + ".grade.scores";
        public const string SkillLevelGroup = Root + ".skill.level";
        public const string SkillPointsGroup = Root + ".skill.points";
        public const string SkillScoreGroup = Root + ".skill.score";
        public const string UsersWebCamsGroup = Root + ".users.webcams";
        public const string VerbCreate = "create";
        public const string VerbOpen = "open";

        public static void IncrementMetric(this object source, string name, int value = 1, Dictionary<string, object> tags = null)
        {
            var context = ContextOf(source);
            var metrics = Metrics(context);
            // Name, value and tags are passed on unchanged; tags may be null.
            if (metrics != null) metrics.Increment(name, value, tags);
            else ZContexts.Verbose(context?.Log ?? ZEnv.Log, "[METRIC] {name} +{value} {@tags}", name, value, tags);
        }

        public static void HistogramMetric(this object source, string name, double value, Dictionary<string, object> tags = null)
        {
            // Resolves the context and metrics as IncrementMetric does; only the IZMetrics call
            // and the log symbol differ.
            var context = ContextOf(source);
            var metrics = Metrics(context);
            if (metrics != null) metrics.Histogram(name, value, tags);
            else ZContexts.Verbose(context?.Log ?? ZEnv.Log, "[METRIC] {name} ~{value} {@tags}", name, value, tags);
        }

        public static void GaugeMetric(this object source, string name, double value, Dictionary<string, object> tags = null)
        {
            var context = ContextOf(source);
            var metrics = Metrics(context);
            if (metrics != null) metrics.Gauge(name, value, tags);
            else ZContexts.Verbose(context?.Log ?? ZEnv.Log, "[METRIC] {name} ={value} {@tags}", name, value, tags);
        }

        /// <summary>
        /// The first matching case wins, so an object that is both a TransientObject and an
        /// IHaveContext uses the TransientObject branch. Any other source, null included, gives no
        /// context.
        /// </summary>
        private static IZContext ContextOf(object source) => source switch
        {
            IZContext context => context,
            TransientObject transient => transient.Context,
            LogicBase logic => logic.Context,
            IHaveContext has => has.Context,
            _ => null,
        };

        /// <summary>
        /// Checking ServiceProvider first makes a context without a provider fall back to logging
        /// rather than call GetService.
        /// </summary>
        private static IZMetrics Metrics(IZContext context) => context?.ServiceProvider == null ? null : context.GetService<IZMetrics>();
    }
}
