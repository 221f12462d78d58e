/*
 * Turns a list of interaction buttons into rows for a bottom sheet dialog list. The constructor
 * stores the buttons and listener before it builds the row definitions, since building reads them.
 * Each bound item row is given the dialog listener.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.Models.Message;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Dialog;
using Shared.Droid.Views.Components.MvxBottomSheetDialog;

namespace Shared.Droid.Adapters.DefinitionAdapters
{
    public sealed class BottomDialogDefinitionAdapter : DefinitionBaseAdapter
    {
        private readonly IList<InteractionButtonModel> _buttonModels;
        private readonly IMvxBottomSheetDialog _listener;

        public BottomDialogDefinitionAdapter(IMvxAndroidBindingContext bindingContext, IList<InteractionButtonModel> buttonModels, IMvxBottomSheetDialog listener)
            : base(bindingContext)
        {
            _buttonModels = buttonModels;
            _listener = listener;
            InitializeDefinitions();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            // Only item rows are given the listener; border rows and any other holders are bound
            // by the base alone.
            if (holder is BottomDialogItemDefinition itemDefinition)
            {
                itemDefinition.Listener = _listener;
            }
        }

        protected override void InitializeDefinitions()
        {
            // Clearing first makes a rebuild replace the rows instead of appending to them.
            Definitions.Clear();

            foreach (var button in _buttonModels)
            {
                // Cancel buttons are not shown as an item in the list
                if (button.Type != InteractionButtonType.Cancel)
                {
                    Definitions.Add(new Definition(ViewType.BottomDialogItem, button));
                }

                // The border goes after the last RedHighlight button, e.g. [RedHighlight,
                // RedHighlight, Normal, Cancel] gives item, item, border, item; with no
                // RedHighlight there is no border.
                var lastRedButton = _buttonModels.LastOrDefault(x => x.Type == InteractionButtonType.RedHighlight);

                if (lastRedButton != null && button == lastRedButton)
                {
                    Definitions.Add(new Definition(ViewType.HorizontalBorder, null));
                }
            }

            NotifyDataSetChanged();
        }
    }
}
