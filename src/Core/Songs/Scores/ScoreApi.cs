/*
 * Holds score hashing helpers and the upload arguments for a score. The upload arguments carry
 * song, score, title, artist and license. The public hash method passes a hash object's code list
 * to a private overload.
 */
using System.Collections.Generic;
using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores
{
	public static class ScoreHashes {
		public static int GetScoreHashCode(this IScoreHash scoreHash) => 
			scoreHash.ScoreHashCodes.GetScoreHashCode();
		static int GetScoreHashCode(this IEnumerable<int> cds)=> 1;
	}
	public class ScoreUploadArgs : ApiObject
	{
		public string SongId { get; set; }
		public string ScoreId { get; set; }
		public string Title { get; set; }
		public string ArtistId { get; set; }
		
		public License License { get; set; }

		public ScoreUploadArgs() : base(null) {
		}
	}
}
