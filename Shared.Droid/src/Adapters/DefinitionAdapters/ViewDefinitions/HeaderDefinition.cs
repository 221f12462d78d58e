/*
 * View holder for a section header label. It handles two kinds of data context: a Section gets a
 * one-way binding to its Header, and a plain string is written straight into the label during
 * Initialize.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.Sections;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class HeaderDefinition : DefinitionBaseAdapter.ViewHolder
    {
        readonly TextView _textView;

        public HeaderDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            _textView = itemView.FindViewById<TextView>(Resource.Id.Label);
            // Starts blank so the label shows no text until a binding or Initialize supplies it.
            _textView.Text = "";

            this.DelayBind(() =>
            {
                if (DataContext is Section)
                {
                    var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, Section>();

                    set.Bind(_textView).For(x => x.Text).To(vm => vm.Header).OneWay();
                    set.Apply();
                }
            });
        }

        /// <summary>
        /// Calls the base initialization first, then sets a string context directly, because the
        /// delayed binding only handles Section contexts.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            if (DataContext is string text)
            {
                _textView.Text = text;
            }
        }
    }
}
