/*
 * Shows a set of radio items as EventButtonOption rows separated by Space rows, rebuilding them
 * each time Items is assigned.
 */
using System.Collections.Generic;
using System.Linq;
using Zenriria.Core.UI.Components.Radio;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters
{
    public class EventButtonOptionsDefinitionAdapter : DefinitionBaseAdapter
    {
        #region Variables

        private IEnumerable<RadioItem> _items;

        #endregion

        #region Properties

        public IEnumerable<RadioItem> Items
        {
            get => _items;
            set
            {
                _items = value;
                InitializeDefinitions();
            }
        }

        #endregion

        #region Constructors

        public EventButtonOptionsDefinitionAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        #endregion

        #region Methods

        protected override void InitializeDefinitions()
        {
            Definitions.Clear();

            // Null or empty input leaves no rows at all, and the list is told so.
            if (Items is null || !Items.Any())
            {
                NotifyDataSetChanged();
                return;
            }

            // Three items give option, Space, option, Space, option: five rows. A single item
            // gives one row with no Space. Items is enumerated again on each pass, so it must
            // yield the same items in the same order every time.
            for (var i = 0; i < Items.Count(); i++)
            {
                var item = Items.ToList()[i];
                Definitions.Add(new Definition(ViewType.EventButtonOption, item));

                // These Space rows carry no data, unlike the dialog adapter's Space rows, which
                // carry 5.
                if (Items.Count() > 1 && i >= 0 && i < (Items.Count() - 1))
                    Definitions.Add(new Definition(ViewType.Space));
            }

            NotifyDataSetChanged();
        }

        #endregion
    }
}
