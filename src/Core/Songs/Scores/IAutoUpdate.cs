using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// Refreshes derived columns just before the model is written.
    /// </summary>
    public interface IAutoUpdate
    {
        void OnSavingData(DataState state);
    }
}
