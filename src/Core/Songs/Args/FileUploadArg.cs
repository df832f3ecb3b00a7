namespace Veldetro.Core.Songs.Args;

/// <summary>
/// @brief A file sent along with an operation's arguments.
/// </summary>
public class FileUploadArg : IZ.Core.Data.TransientObject
{
}
