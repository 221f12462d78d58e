/*
 * Binds each selected participant row of a RecyclerView to an EventParticipantModel and lets its
 * action button switch the participant between kept and marked for deletion. The adapter gives
 * every row its own binding context, so each ViewHolder carries its own data context. The holder's
 * delayed bindings push the model's Url, Avatar, Name, Email and Delete values into the views, and
 * also bind the whole model to the holder's Model property. Setting Model restyles the row from
 * Delete. A tap on the action button reads Delete to choose between the model's AddCommand and
 * RemoveCommand.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Shared.Core.Extensions;
using System;
using Shared.Droid.Views.Components;
using Zenriria.Core.Models.View.Event;
using Android.Widget;

namespace Shared.Droid.Adapters.RecyclerAdapters
{
    public class SelectedParticipantsRecyclerAdapter : MvxRecyclerAdapter
    {
        public SelectedParticipantsRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // A new context per holder, built on the adapter's inflater, lets rows hold different
            // data contexts while sharing one layout inflater.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var itemView = InflateViewForHolder(parent, viewType, bindingContext);
            return new ViewHolder(
                itemView,
                bindingContext
            );
        }


        private class ViewHolder : MvxRecyclerViewHolder, View.IOnClickListener
        {
            private readonly ImageLoadingView _avatar;
            private readonly TextView _actionButton;

            /// <summary>
            /// This field is filled through the binding to the whole view model; OnClick relies on
            /// it being set before it acts.
            /// </summary>
            private EventParticipantModel _model;

            public EventParticipantModel Model
            {
                get { return _model; }
                set
                {
                    _model = value;

                    // A null model (a row whose data context was cleared) takes the else branch
                    // like Delete false.
                    if (value?.Delete == true)
                    {
                        // Every row marked for deletion shows the add glyph on grey, as a tap runs
                        // AddCommand; only an organizer's row is disabled.
                        ItemView.Enabled = !value.IsOrganizer;
                        _actionButton.Text = "2795".ToHex();
                        _avatar.SetBackgroundResource(Resource.Drawable.rounded_left_gray_dark);
                    }
                    else
                    {
                        // Rows that are not deleted are always re-enabled, which undoes the
                        // disabled state an organizer's deleted row leaves on a recycled holder.
                        ItemView.Enabled = true;
                        _actionButton.Text = "274c".ToHex();
                        _avatar.SetBackgroundResource(Resource.Drawable.rounded_left_green_dark);
                    }
                }
            }

            public ViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
                var nameLabel = itemView.FindViewById<TextView>(Resource.Id.NameLabel);
                var emailLabel = itemView.FindViewById<TextView>(Resource.Id.EmailLabel);
                _avatar = itemView.FindViewById<ImageLoadingView>(Resource.Id.Avatar);
                _actionButton = itemView.FindViewById<TextView>(Resource.Id.Action);
                var overlay = itemView.FindViewById<FrameLayout>(Resource.Id.OverlayBackground);

                _actionButton.SetOnClickListener(this);
                // This is the starting text before any model is bound, and it matches the
                // not-deleted state.
                _actionButton.Text = "274c".ToHex();

                // DelayBind defers this set until a data context is first assigned, so the views
                // found above are bound only once a model exists.
                this.DelayBind(() =>
                {
                    var set = this.CreateBindingSet<ViewHolder, EventParticipantModel>();

                    set.Bind(_avatar).For(x => x.ImagePath).To(vm => vm.Url).OneWay();
                    set.Bind(_avatar).For(x => x.Text).To(vm => vm.Avatar).OneWay();
                    set.Bind(nameLabel).For(x => x.Text).To(vm => vm.Name).OneWay();
                    set.Bind(emailLabel).For(x => x.Text).To(vm => vm.Email).OneWay();
                    // With the visibility converter, Delete true shows the overlay and Delete
                    // false hides it.
                    set.Bind(overlay).For(x => x.Visibility).To(vm => vm.Delete).WithConversion<MvxVisibilityValueConverter>().OneWay();
                    set.Bind(emailLabel).For(x => x.Text).To(vm => vm.Email).OneWay();
                    // Binding Model to the whole view model runs the Model setter for each new
                    // data context, which restyles the row.
                    set.Bind(this).For(x => x.Model).To(vm => vm).OneWay();

                    set.Apply();
                });
            }

            public void OnClick(View v)
            {
                // The data context and Model must both be set. The command receives the data
                // context as its parameter. For example, if Delete is true, AddCommand runs; if it
                // is false, RemoveCommand runs. A null command, or CanExecute returning false,
                // does nothing.
                if (!(BindingContext.DataContext is EventParticipantModel participant) || Model == null)
                    return;

                if (Model.Delete)
                {
                    if (participant.AddCommand != null &&
                    participant.AddCommand.CanExecute(participant))
                    {
                        participant.AddCommand.Execute(participant);
                    }
                }
                else if(!Model.Delete)
                {
                    if (participant.RemoveCommand != null &&
                    participant.RemoveCommand.CanExecute(participant))
                    {
                        participant.RemoveCommand.Execute(participant);
                    }
                }

            }
        }
    }
}
