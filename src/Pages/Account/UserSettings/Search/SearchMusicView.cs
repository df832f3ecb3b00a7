/*
 * Search music view that has no interface of its own to inflate.
 */
using Lib.Behaviours;

namespace Pages.Account.UserSettings.Search
{
    public class SearchMusicView : TuneView
    {
        protected override void InflateUI() { }
    }
}
