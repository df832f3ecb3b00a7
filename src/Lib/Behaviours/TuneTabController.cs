/*
 * Links a TabView's tabs to sub-pages through a list of tab controllers, each carrying a tab index
 * and a sub-page type. When the user switches tabs, the old tab's controller is hidden and the new
 * tab's sub-page is opened unless it already owns the current page. When a sub-page becomes
 * visible, its owning type (through TabPageType) picks the tab to select, then the deep link is
 * updated. LoadTabView must run first, because later steps dereference _tabView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Veldetro.Core.Sitemap;

using UnityEngine.UIElements;

namespace Lib.Behaviours
{
  public class TuneTabController : TuneUiController
  {
    public int TabIndex { get; set; }

    public TuneTabController(IZContext context, VisualElement root, int tabIndex = -1) : base(context, root)
    {
      TabIndex = tabIndex;
    }
  }

  public abstract class TuneTabScreen<T> : TuneScreen<T> where T : TuneSubPage
  {
    protected TabView? _tabView;
    protected readonly List<ITabController> _tabControllers = new();

    protected List<VisualElement> LoadTabView(TabView tabView)
    {
      _tabView = tabView;
      _tabView.activeTabChanged += OnTabChanged;
      return _tabView.contentContainer.Children().ToList();
    }

    private ITabController? GetTabController(int tabIndex)
    {
      return _tabControllers.FirstOrDefault(t => t.TabIndex == tabIndex);
    }

    private void HideTab(int tabIndex)
    {
      var tab = GetTabController(tabIndex);
      if (tab != null)
        tab.IsVisible = false;
    }

    private void ShowCurrentTab(int? tabIndex = null)
    {
      if (tabIndex.HasValue && _tabView!.selectedTabIndex != tabIndex)
        _tabView.selectedTabIndex = tabIndex.Value;

      // The controller list is indexed by tab position, so its order must match the tabs; with 3
      // controllers, index 3 logs a warning and stops.
      if (_tabView!.selectedTabIndex >= _tabControllers.Count)
      {
        ZContexts.Warning(Log, "[ACCT] invalid tab idx {i}", _tabView.selectedTabIndex);
        return;
      }

      var tab = _tabControllers[_tabView.selectedTabIndex];
      // An already visible tab only re-renders, while a hidden one is switched visible instead.
      if (tab.IsVisible)
        tab.RenderData();
      else
        tab.IsVisible = true;

      if (SubPage != null)
        Navigator.SetCurrentPage(SubPage.GetTuneDeepLink());
    }

    /// <summary>
    /// Map a routed page type to the type of sub-page that owns the tab
    /// content. By default they're the same.
    /// </summary>
    protected virtual Type? TabPageType(Type? pageType) => pageType;

    protected override void SetCurrentSubPageVisible(TuneDeepLink? deepLink)
    {
      // Show the tab matching this sub-page (match by the page that owns it).
      var owningType = TabPageType(SubPage?.GetType());
      var tabController = _tabControllers.FirstOrDefault(t => t.SubPageType == owningType);
      if (tabController == null) // couldn't find a tab to match the page, use the first one
      {
        // First() throws if no tab controllers were registered.
        tabController = _tabControllers.First();
        ZContexts.Debug(Log, "[ACCT] no sub page for {type}, falling back", owningType);
      }

      // The list position becomes the selected tab index, relying on the same order rule.
      ShowCurrentTab(_tabControllers.IndexOf(tabController));
    }

    private void OnTabChanged(Tab t1, Tab t2)
    {
      HideTab(t1.tabIndex);
      var tab = GetTabController(t2.tabIndex);
      // Skipping the matching type avoids reopening the sub-page already shown.
      if (tab != null && tab.SubPageType != TabPageType(SubPage?.GetType()))
        OpenSubPage(tab.SubPageType);
    }
  }
}
