/*
 * Optional cover image, held as both a file id and a file object.
 */
namespace Veldetro.Core.Files;
public interface IMightHaveCoverImageFile
{
    public string? CoverImageFileId { get; set; }
    public DataFile? CoverImageFile { get; set; }
}
