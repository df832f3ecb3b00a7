using System;

namespace IZ.Client
{
    /// <summary>The pages a client shows, reported to whoever listens (analytics).</summary>
    public class ZPageViews
    {
        public Action<string, string> OnPageView { get; set; }

        public string LastPath { get; private set; }

        public void View(string path, string title)
        {
            LastPath = path;
            OnPageView?.Invoke(path, title);
        }
    }
}
