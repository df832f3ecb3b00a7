/*
 * Base for converters that turn parsed XML into a Score through a ScoreImport created in the
 * constructor. Bpm defaults from the reading options, or TuneEnv.BpmDefault when those give none.
 * Import runs the subclass's ImportScore and then FinishImport exactly once and returns the cached
 * result after that. If either step throws, _done stays false and the next call runs both again.
 */
using System.Xml;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Xml.MusicXml;

namespace Veldetro.Core.Xml
{
    public abstract class XmlScoreConverter : TransientObject
    {
        bool _done;

        public ScoreImport Imported { get; }
        public Score Score => Imported.Score;

        public double Bpm { get; set; }
        public SheetMusicReadingOptions ReadingOptions { get; }

        protected XmlScoreConverter(IZContext context, SheetMusicReadingOptions opts, Score score = null) : base(context)
        {
            ReadingOptions = opts;
            Bpm = opts.Bpm ?? TuneEnv.BpmDefault;
            Imported = new ScoreImport(context, score, ReadingOptions);
        }

        public ScoreImport Import(LoggingFlags flags)
        {
            if (_done)
                return Imported;
            
            
            ImportScore();
            
            Imported.FinishImport(flags);
            _done = true;

            return Imported;
        }

        protected abstract void ImportScore();
    }
}
