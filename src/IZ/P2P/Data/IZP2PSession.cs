namespace IZ.P2P.Data
{
    public interface IZP2PSession<TMember> where TMember : class, IZP2PMember
    {
        /// <summary>
        /// The code members join with; also the key peers present when they connect.
        /// </summary>
        string Key { get; }

        TMember Host { get; }
    }
}
