/*
 * Binds an AccountTypeDescriptionRow to a single label: the converter builds the label's formatted
 * text, and taps on the label run the row's command.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.General;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Converters;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions;

public class AccountTypeDescriptionRowDefinition : DefinitionBaseAdapter.ViewHolder
{
    public AccountTypeDescriptionRowDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView,
        context)
    {
        TextView valueLabel = ItemView.FindViewById<TextView>(Resource.Id.ValueLabel);

        this.DelayBind(() =>
        {
            var set = this.CreateBindingSet<AccountTypeDescriptionRowDefinition, AccountTypeDescriptionRow>();

            // Binds the whole row object, not one property, so the converter can build the
            // formatted text from all of the row's data.
            set.Bind(valueLabel)
                .For(x => x.TextFormatted)
                .To(c => c)
                .WithConversion<AccountTypeDescriptionRowConverter>();

            // The click binding sits on the label, so only taps on the label run ClickCommand.
            set.Bind(valueLabel)
                .For(x => x.BindClick())
                .To(c => c.ClickCommand);

            set.Apply();
        });
    }
}
