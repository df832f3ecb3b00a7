using System;

namespace Lib.Behaviours
{
    /// <summary>
    /// The controller of one tab of a tab screen: the tab index it sits at and the sub-page it shows.
    /// </summary>
    public interface ITabController : ITuneUi
    {
        int TabIndex { get; set; }

        Type SubPageType { get; }
    }
}
