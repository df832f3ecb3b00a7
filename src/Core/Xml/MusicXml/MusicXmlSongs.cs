/*
 * Turns MusicXML, given as a file path, a string or an already parsed document, into a ScoreImport
 * by way of MusicXmlScoreConverter, optionally updating an existing score. The file and string
 * entry points only build a MusicXmlDocument and hand it to ScoreFromMusicXml. That method fills
 * in default reading options bound to the context. Depending on the AddFingering flag, it first
 * runs the document's XML text through the external pianoplayer tool using temp files, and the
 * re-read output replaces the document before conversion.
 */
#nullable enable

using System;
using System.Diagnostics;
using System.IO;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Serilog;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Zenject;

namespace Veldetro.Core.Xml.MusicXml
{
    public static class MusicXmlSongs
    {
        /// when text or imports change, increment this revision number to have those files re-imported.
        public const int ImporterRevision = 9;

        public static async ZTask<ScoreImport> ScoreFromMusicXmlFile(
            this IZContext context,
            string filePath,
            SheetMusicReadingOptions? opts = null,
            Score? existingScore = null
        )
        {
            var musicXmlDocument = await MusicXmlDocument.FromFile(context, filePath);

            return await context.ScoreFromMusicXml(
                musicXmlDocument,
                opts,
                existingScore
            );
        }
        
        public static ZTask<ScoreImport> ScoreFromMusicXmlString(
            this IZContext context,
            string contents,
            SheetMusicReadingOptions? opts = null,
            Score? existingScore = null,
            string? fileName = null
        )
        {
            var musicXmlDocument =
                    new MusicXmlDocument(context, Xml.FromString(contents), fileName);
            
            return context.ScoreFromMusicXml(
                    musicXmlDocument,
                    opts,
                    existingScore
            );

        }

        public static async ZTask<ScoreImport> ScoreFromMusicXml(
            this IZContext context,
            MusicXmlDocument musicXmlDocument,
            SheetMusicReadingOptions? opts = null,
            Score? existingScore = null
        )
        {
            // With no options given, defaults are created carrying the context, so the converter
            // and the fingering check always have an options object.
            opts ??= new SheetMusicReadingOptions
            {
                Context = context
            };

            var txt = musicXmlDocument.ToXmlString();
            // Always forces fingering; IfNotPresent runs it only when the lowercased text has no
            // "<fingering" anywhere, so a tag written as "<Fingering" also counts as present.
            if (opts.AddFingering == FeatureFlag.Always ||
                (opts.AddFingering == FeatureFlag.IfNotPresent &&
                 !txt.ToLowerInvariant().Contains("<fingering")))
            {
                musicXmlDocument = await AddFingering(context, txt);
            }
        
            return new MusicXmlScoreConverter(
                context,
                musicXmlDocument,
                opts,
                existingScore
            ).Import(opts.Logging);
        }

        private static async ZTask<MusicXmlDocument>
                AddFingering(IZContext context, string txt)
        {
            // Both temp names share the text's hash as prefix, pairing the tool's input and output
            // files for one call.
            var inFile =
                    Path.Combine(
                            context.App.Storage.TmpDir,
                            $"{(txt).GetHashCode()}.in.xml");

            var outFile =
                    Path.Combine(
                            context.App.Storage.TmpDir,
                            $"{(txt).GetHashCode()}.out.xml");

            await File.WriteAllTextAsync(inFile, txt);

            var process = new Process();

            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;

            process.StartInfo.FileName = "pianoplayer";
            // The tool reads inFile and is told through -o to write outFile.
            process.StartInfo.Arguments = $"\"{inFile}\" -o \"{outFile}\"";

            process.Start();

            // Reading stdout to the end waits until the tool closes its output, which is what
            // happens before the result file is checked.
            var output =
                    await process.StandardOutput.ReadToEndAsync();

            // A missing output file is the only failure signal used; the captured stdout is
            // logged, and the input temp file stays behind when this throws.
            if (!File.Exists(outFile))
            {
                context.Log.Error(
                        "[FINGERING] {out}", output);
                throw new ArgumentException("failed to add fingering");
            }

            var musicXmlDocument =
                    await MusicXmlDocument.FromFile(context, outFile);

            // Temp files are removed only after the output has been parsed back into a document.
            File.Delete(inFile);
            File.Delete(outFile);

            return musicXmlDocument;
        }
    }
}
