/*
 * Bundles one song with its score imports in a transient object; both properties carry the
 * ApiFormat attribute.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using MessagePack;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Songs.Scores
{
	public class SongImport
		: IZ.Core.Data.TransientObject
	{
		[IZ.Core.Data.Attributes.ApiFormat()]
		public Veldetro.Core.Songs.Song Song { get; set; }
		/// <summary>
		/// Starts as an empty list so scores can be added at once, while Song stays null until
		/// assigned.
		/// </summary>
		[IZ.Core.Data.Attributes.ApiFormat()]
		public System.Collections.Generic.List<Veldetro.Core.Songs.Scores.ScoreImport> Scores { get; set; } = new System.Collections.Generic.List<Veldetro.Core.Songs.Scores.ScoreImport>();

		public SongImport() : base(null)
		{
		}
	}
}
