using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// The server side of the SoundFont editor: saving and deleting a player's sounds.
    /// </summary>
    public interface ISoundFontEditor
    {
        Task<string> StorageStatus(IZContext context);
        Task<SoundFont> Save(IZContext context, SoundFontInput input);
        Task<SoundFont> Delete(IZContext context, string id);
    }
}
