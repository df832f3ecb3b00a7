namespace IZ.Core.Data
{
    /// <summary>
    /// A model that brings its derived columns up to date as it is saved.
    /// </summary>
    public interface IAutoUpdate
    {
        void OnSavingData(DataState state);
    }
}
