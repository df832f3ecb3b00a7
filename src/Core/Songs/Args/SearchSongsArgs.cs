using System.Collections.Generic;

namespace Veldetro.Core.Songs.Args;
//
// *****************************************************************************
/// <summary>
/// @brief Args for searching songs by a variety of criteria.
/// </summary>
// *****************************************************************************
//
using Veldetro.Core.Sounds;
/// <summary>
/// All filters are nullable and no defaults are set here, so an unset filter reaches the search as
/// null.
/// </summary>
public class SearchSongsArgs : IZ.Core.Data.TransientObject
{
	/// <summary>
	/// @brief Free-text query.
	/// </summary>
	public string? Query { get; set; }

	/// <summary>
	/// @brief Instrument filter(s).
	/// </summary>
	public List<InstrumentType>? Instruments { get; set; }

	/// <summary>
	/// @brief Genre filter(s).
	/// </summary>
	public List<MusicGenre>? Genres { get; set; }

	/// <summary>
	/// @brief Classification filter(s).
	/// </summary>
	public List<SongClassification>? Classifications { get; set; }

	public SearchSongsArgs() : base(null)
	{
	}
}
