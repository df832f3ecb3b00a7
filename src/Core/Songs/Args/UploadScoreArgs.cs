using IZ.Core.Api;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs.Args;
//
// *****************************************************************************
/// <summary>
/// @brief Score upload.
/// </summary>
// *****************************************************************************
//
public class UploadScoreArgs : IZ.Core.Data.TransientObject
{
	/// <summary>
	/// @brief Existing score id to replace, when present.
	/// </summary>
	[ApiDocs("If present, attempt to replace an exising score")]
	public string? Id
	{
		get; set;
	}

	/// <summary>
	/// Nothing in this class requires Title, Artist or File; every property may stay null.
	/// </summary>
	public string? Title
	{
		get; set;
	}

	public string? Artist
	{
		get; set;
	}

	/// <summary>
	/// @brief The uploaded score file.
	/// </summary>
	public FileUploadArg? File { get; set; }

	public UploadScoreArgs() : base(null)
	{
	}
}
