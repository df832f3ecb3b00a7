/*
 * Optional preview image, held as both a file id and a file object.
 */
namespace Veldetro.Core.Files;
public interface IMightHavePreviewImageFile
{
    public string? PreviewImageFileId { get; set; }
    public DataFile? PreviewImageFile { get; set; }
}
