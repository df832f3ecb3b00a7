/*
 * Lists the synths in the admin tester, with one SynthTesterItemController per row; a row calls
 * OnDataChanged after it changes an order.
 */
using System;
using System.Linq;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Synths;
using UnityEngine.UIElements;

namespace Pages.Admin
{
    public class SynthTesterListController : ListController<InstrumentSynthesizer, SynthTesterItemController>
    {
        public SynthTesterListController(IZContext context, ListView list, Action<InstrumentSynthesizer> callback,
            params InstrumentSynthesizer[] items) : base(context, list, callback, items)
        {
        }

        protected override SynthTesterItemController CreateController(VisualElement container)
        {
            return new SynthTesterItemController(this, container);
        }

        public void OnDataChanged()
        {
            // Drops negative orders and sorts the rest in ascending order. For example, orders 2,
            // -1 and 0 become 0 and 2.
            var resorted = Items.Where(i => i.PublicOrder >= 0).ToList();
            resorted.Sort((a, b) => a.PublicOrder.CompareTo(b.PublicOrder));
            Items = resorted;

            RenderData();
        }
    }
}
