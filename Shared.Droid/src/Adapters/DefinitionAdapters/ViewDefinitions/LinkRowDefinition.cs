/*
 * Presents a LinkRow item in a DefinitionBaseAdapter list. It binds the title text, the title
 * colour (derived from the row Type by LinkRowTypeColorConverter) and the container's
 * clickability. Taps on the container run the row's ClickCommand.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.General;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Color.Platforms.Android.Binding;
using Shared.Droid.Converters;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions;

public class LinkRowDefinition : DefinitionBaseAdapter.ViewHolder
{
    public LinkRowDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        var container   = itemView.FindViewById<View>(Resource.Id.Container);
        var titleLabel  = itemView.FindViewById<TextView>(Resource.Id.TitleLabel);

        // Removing the handler before adding it keeps at most one subscription on the container.
        container.Click -= ItemView_Click;
        container.Click += ItemView_Click;

        // DelayBind defers the set until a DataContext exists. All bindings are one-way, from
        // model to view.
        this.DelayBind(() =>
        {
            var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, LinkRow>();

            _ = set.Bind(container).For(x => x.Clickable).To(c => c.Clickable).OneWay();

            _ = set.Bind(titleLabel).For(x => x.Text).To(c => c.Title).OneWay();
            _ = set.Bind(titleLabel).For(x => x.BindTextColor()).To(c => c.Type).WithConversion<LinkRowTypeColorConverter>()
                .OneWay();

            set.Apply();
        });
    }

    private void ItemView_Click(object sender, System.EventArgs e)
    {
        // A tap does nothing if there is no LinkRow context, no command, or CanExecute refuses.
        // Data is the command argument.
        if(DataContext is LinkRow linkRow)
        {
            if(linkRow.ClickCommand != null && linkRow.ClickCommand.CanExecute(linkRow.Data))
            {
                linkRow.ClickCommand.Execute(linkRow.Data);
            }
        }
    }
}
