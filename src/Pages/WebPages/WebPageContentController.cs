/*
 * Keeps the shown page's sections in two places that must stay in step: the _items list, and one
 * WebPageSectionController per section, each built on a fresh instance of the theme's section
 * template. SetItems removes every section controller and clears _items before adding the new
 * sections. AddItems appends to both and then renders. The lookup methods search the controllers,
 * not _items, by slug or by id, and RefreshActions passes the call on to every section controller.
 */
using System.Linq;
using Lib;
using Lib.Behaviours;
using Veldetro.Core.WebPages;
using UnityEngine.UIElements;

namespace Pages.WebPages
{
    /// <summary>
    /// The sections of the page shown, in order: one section controller each, built from the
    /// section template.
    /// </summary>
    public class WebPageContentController : TuneUiItemsController<WebPageSection, VisualElement>
    {
        public WebPageController WebPageController { get; }

        public bool HasHeroVideo { get; set; }

        public WebPageContentController(WebPageController webPageController, VisualElement root)
            : base(webPageController.Context, root)
        {
            WebPageController = webPageController;
        }

        public override void SetItems(params WebPageSection[] items)
        {
            // Controllers go before the list is cleared, so no section controller is left without
            // its item.
            RemoveAllControllers<WebPageSectionController>(true);
            _items.Clear();
            AddItems(items);
        }

        public override void AddItems(params WebPageSection[] items)
        {
            // The template is fetched once per call, but each section instantiates its own copy,
            // so sections share no elements.
            var template = TuneUnityApp.Singleton.Theme.WebPageSectionTemplate;
            foreach (var section in items)
            {
                AddControllerToView(new WebPageSectionController(this, template.Instantiate(), section));
                _items.Add(section);
            }

            // RenderData runs once after the whole batch, and also when items is empty.
            RenderData();
        }

        /// <summary>
        /// The first match wins. A null slug also matches any controller whose item is null or has
        /// no slug.
        /// </summary>
        public WebPageSectionController FindControllerForSlug(string slug) =>
            GetControllers<WebPageSectionController>().FirstOrDefault(c => c.ItemData?.Slug == slug);

        /// <summary>
        /// A null section, or a section with a null Id, matches the first controller whose item is
        /// null or has a null Id.
        /// </summary>
        public WebPageSectionController FindControllerForSection(WebPageSection section) =>
            GetControllers<WebPageSectionController>().FirstOrDefault(c => c.ItemData?.Id == section?.Id);

        public void RefreshActions()
        {
            foreach (var controller in GetControllers<WebPageSectionController>())
                controller.RefreshActions();
        }
    }
}
