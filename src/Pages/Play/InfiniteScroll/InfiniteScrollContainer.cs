/*
 * Scroll container that holds a MusicRenderer prefab field marked PooledPrefab.
 */
using Lib.Behaviours;
using Lib.Utils;
using Pages.Play.Engraving;

namespace Pages.Play.InfiniteScroll
{
    public class InfiniteScrollContainer : TuneBehaviour
    {
        [PooledPrefab] public MusicRenderer containerPrefab;
    }
}
