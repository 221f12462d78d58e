/*
 * Lists an interaction dialog's text inputs or its buttons as rows of the shared definition
 * adapter. Each constructor stores one model list and builds the rows at once, and button taps on
 * bound rows are forwarded to the caller's callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Input;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Dialog;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters
{
    public sealed class DialogDefinitionAdapter : DefinitionBaseAdapter
    {
        private readonly IList<InteractionTextFieldModel> _textFieldModels;
        private readonly IList<InteractionButtonModel> _buttonModels;
        /// <summary>
        /// Set only by the button constructor, so it is null for text-field dialogs, and
        /// Button_Click then does nothing.
        /// </summary>
        private readonly Action<DialogButtonDefinition> _click;

        public DialogDefinitionAdapter(IMvxAndroidBindingContext bindingContext, IList<InteractionTextFieldModel> model) : base(bindingContext)
        {
            _textFieldModels = model;

            InitializeDefinitions();
        }

        public DialogDefinitionAdapter(IMvxAndroidBindingContext bindingContext, IList<InteractionButtonModel> model, Action<DialogButtonDefinition> click) : base(bindingContext)
        {
            _buttonModels = model;
            _click = click;

            InitializeDefinitions();
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            if(holder is DialogButtonDefinition definition)
            {
                // Removing the handler before adding it keeps exactly one handler on a recycled
                // holder. Without the removal, each rebind would stack another handler and one tap
                // would invoke the callback several times.
                definition.Click -= Button_Click;
                definition.Click += Button_Click;
            }
        }

        private void Button_Click(object sender, EventArgs e)
        {
            _click?.Invoke((DialogButtonDefinition)sender);
        }

        protected override void InitializeDefinitions()
        {
            Definitions.Clear();

            if (_textFieldModels is not null && _textFieldModels.Any())
            {
                // Whenever there is at least one input, a DummyFocus row with no data goes in
                // front of the inputs.
                Definitions.Add(new Definition(ViewType.DummyFocus));

                foreach (var item in _textFieldModels)
                    Definitions.Add(new Definition(ViewType.DialogInput, item));
            }
            
            if (_buttonModels is not null && _buttonModels.Any())
            {
                // Buttons of type Cancel are dropped, and separators go only between the remaining
                // buttons. Three buttons where the second is Cancel give DialogButton, Space with
                // data 5, HorizontalBorder, DialogButton.
                var models = _buttonModels.Where(x => x.Type != InteractionButtonType.Cancel).ToList();

                foreach (var item in models)
                {
                    Definitions.Add(new Definition(ViewType.DialogButton, item));
                    if (item != models.Last())
                    {
                        Definitions.Add(new Definition(ViewType.Space, 5));
                        Definitions.Add(new Definition(ViewType.HorizontalBorder));
                    }
                }
            }

            NotifyDataSetChanged();
        }
    }
}
