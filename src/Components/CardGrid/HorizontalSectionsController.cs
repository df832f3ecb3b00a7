/*
 * Manages named sections inside a ScrollView, each a horizontally scrolling section built from the
 * shared controller factory. The first call that names a section creates it, adds it to the view
 * and caches it by that name. Later calls with the same name reach that same section. AddToSection
 * passes the data to the section's AddItems, and SetSection passes it to SetItems.
 */
using System.Collections.Generic;
using IZ.Core.Data;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.CardGrid
{
    public abstract class HorizontalSectionsController<T, TC> : TuneUiItemsController<T, ScrollView> where T : IItemizable where TC : TuneUiItemController<T>
    {
        private readonly Dictionary<string, ScrollableSectionController<T, TC>> _sections = new();
        private readonly IDataControllerFactory<T, TC> _createController;

        protected HorizontalSectionsController(IDataControllerFactory<T, TC> createController, ScrollView root) : base(createController.Context, root)
        {
            _createController = createController;
        }

        public void AddToSection(string sectionName, params T[] data)
        {
            EnsureSection(sectionName).AddItems(data);
        }

        public void SetSection(string sectionName, params T[] data)
        {
            EnsureSection(sectionName).SetItems(data);
        }

        private ScrollableSectionController<T, TC> EnsureSection(string sectionName)
        {
            if (!_sections.ContainsKey(sectionName))
            {
                // A new name gets its own ScrollView root and is added to the view before it is
                // cached.
                var section = new ScrollableSectionController<T, TC>(_createController, new ScrollView());
                AddControllerToView(section);
                _sections.Add(sectionName, section);
            }

            return _sections[sectionName];

        }
    }
}
