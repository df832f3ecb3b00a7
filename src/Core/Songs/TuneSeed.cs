/*
 * Walks each SourceSite value from MuseScore up to, but not including, Max. For each site it makes
 * sure a scores folder exists under the app's user directory, then loads that site's ScoreSource
 * rows with full tracking.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Veldetro.Core.Songs.Sources;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;

namespace Veldetro.Core.Songs {
    public class TuneSeed : TransientObject {
        public static async Task CreateSeed(IZContext context) {
            // Get all scores from context for given hosting site
            SourceSite site = SourceSite.MuseScore;
            while (site < SourceSite.Max) {
                var scoresFolder = Path.Combine(context.App.Storage.UserDir, "TuneSeed", "scores", $"{site}");
                if (!Directory.Exists(scoresFolder)) {
                    Directory.CreateDirectory(scoresFolder);
                }

                var query = ZContexts.QueryFor<ScoreSource>(context, null, DataModelTracking.Full);
                var criteria = DataModelLoader.Filter<ScoreSource>(query, s => s.Site == site);
                List<ScoreSource> scores = await DataModelLoader.LoadDataModelsAsync(criteria);
                foreach (ScoreSource score in scores) {
                }
                
                // Adding one steps to the next underlying integer, so the loop depends on the
                // enum's numeric order, and any gap in its values would be visited as an unnamed
                // site.
                site += 1;
            }
        }
        
        public static void ImportSeed(string zipFn) {
        }

        public TuneSeed() : base(null) {
        }
    }
}
