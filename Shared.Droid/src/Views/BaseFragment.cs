/*
 * Provides the shared base for MvvmCross fragments: it inflates a bound layout, turns the view
 * model's menu items into options-menu entries or a floating action button, and carries out the
 * view model's interaction requests as toasts, dialogs, bottom sheets or platform intents (share,
 * SMS, mail, URL, calendar, clipboard). OnCreateView binds the view model's Interaction and
 * MenuItems one way onto this fragment. Setting Interaction subscribes OnInteractionRequested, and
 * setting MenuItems invalidates the options menu so OnCreateOptionsMenu rebuilds it. Menu entries
 * use their list index as item id, and OnOptionsItemSelected maps that id back into
 * ViewModel.MenuItems. OnResume registers the fragment as the activity's back-press listener, and
 * OnDetach drops and disposes the interaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Util;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.TextField;
using MvvmCross.Base;
using AndroidX.AppCompat.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;
using Zenriria.Core.Enums;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Alert;
using Zenriria.Core.Models.Message.AddToAgenda;
using Zenriria.Core.Models.Message.Copy;
using Zenriria.Core.Models.Message.Info;
using Zenriria.Core.Models.Message.Input;
using Zenriria.Core.Models.Message.Share;
using Zenriria.Core.UI.Menu;
using Zenriria.Core.ViewModels;
using Shared.Droid.Adapters.DefinitionAdapters;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Dialog;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components;
using Platform.ICore.Services.OpenApp;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Uri = Android.Net.Uri;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using GravityFlags = Android.Views.GravityFlags;
using DialogDefinitionAdapter = Shared.Droid.Adapters.DefinitionAdapters.DialogDefinitionAdapter;

namespace Shared.Droid.Views
{
    /// <summary>
    /// TViewModel must derive from BaseViewModel so the binding set in OnCreateView can target the
    /// shared Interaction and MenuItems properties; the back-press members below all answer false
    /// unless a subclass overrides them.
    /// </summary>
    public abstract class BaseFragment<TViewModel> : MvxFragment<TViewModel>, BaseActivity.IOnBackPressedListener
        where TViewModel : BaseViewModel
    {
        private IMvxInteraction<InteractionModel> _interaction;
        private IEnumerable<MenuItem> _menuItems;
        /// <summary>
        /// Holds the click handler currently attached to the floating action button so a menu
        /// rebuild can detach it before attaching a new one.
        /// </summary>
        private EventHandler _fabClick;
        /// <summary>
        /// Layout id inflated in OnCreateView; its root must be a ViewGroup because the inflated
        /// view is cast to one.
        /// </summary>
        protected abstract int LayoutResource { get; }
        /// <summary>
        /// Assigned in OnCreateView; OnCreateOptionsMenu searches it for the FAB, so menu building
        /// relies on the view having been created first.
        /// </summary>
        protected ViewGroup FragmentView { get; private set; }
        public IMvxInteraction<InteractionModel> Interaction
        {
            get => _interaction;
            // Unsubscribing the old interaction before replacing it stops a stale view model
            // interaction from still reaching this fragment; assigning null just clears the
            // subscription.
            set
            {
                if (_interaction != null)
                    _interaction.Requested -= OnInteractionRequested;

                _interaction = value;
                
                if (_interaction != null)
                    _interaction.Requested += OnInteractionRequested;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            (Activity as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            // Without this flag the fragment's OnCreateOptionsMenu and OnOptionsItemSelected would
            // not be called.
            HasOptionsMenu = true;
        }
        
        public override void OnResume()
        {
            base.OnResume();
            // The title is reapplied on every resume so returning to this fragment restores its
            // own title in the shared activity.
            Activity.Title = ViewModel.ViewTitle;
            (Activity as BaseActivity).BackPressedListener = this;
            
            // Removing before adding keeps exactly one subscription, even when the setter has
            // already subscribed the handler; removing an absent handler does nothing.
            if (Interaction != null)
            {
                Interaction.Requested -= OnInteractionRequested;
                Interaction.Requested += OnInteractionRequested;
            }
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The view is inflated without attaching it to the container; the fragment manager
            // adds it later.
            var view = this.BindingInflate(LayoutResource, container, false);
            var set = this.CreateBindingSet<BaseFragment<TViewModel>, BaseViewModel>();

            // One-way bindings push view model changes into these properties, so their setters run
            // on every change.
            set.Bind(this).For(x => x.Interaction).To(vm => vm.Interaction).OneWay();
            set.Bind(this).For(x => x.MenuItems).To(vm => vm.MenuItems).OneWay();

            set.Apply();
            FragmentView = (ViewGroup) view;
            // A fresh view brings fresh EditTexts, so entries collected for an earlier view are
            // dropped here.
            EditableViews.Clear();
            // Each TextInputLayout's current hint-animation flag is flipped, not set; a layout
            // declared with animation on ends up with it off, and a second call on the same tree
            // would restore it.
            ToggleTextInputLayoutsAnimation(FragmentView);

            return view;
        }
        
        public override void OnDetach()
        {
            if (Interaction != null)
            {
                Interaction.Requested -= OnInteractionRequested;
                // Disposes the interaction only when it implements IDisposable; setting the
                // property to null afterwards makes the setter's second unsubscribe a no-op.
                Interaction.DisposeIfDisposable();
                Interaction = null;
            }
            
            base.OnDetach();
        }
        
        public IEnumerable<MenuItem> MenuItems
        {
            get => _menuItems;
            set
            {
                _menuItems = value;
                // Invalidating makes the activity call OnCreateOptionsMenu again, so the new items
                // appear; when the fragment has no activity this is skipped.
                Activity?.InvalidateOptionsMenu();
            }
        }
        
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Clearing first prevents each rebuild from appending duplicate entries to those
            // already in the menu.
            menu.Clear();
            base.OnCreateOptionsMenu(menu, inflater);

            // The FAB starts hidden on every rebuild and is shown again only when an enabled FAB
            // item is found below.
            var fab = FragmentView.FindViewById<FloatingActionButton>(Resource.Id.FAB);
            if (fab != null)
                fab.Visibility = ViewStates.Gone;
            
            // A list snapshot gives index access, and the index becomes the menu item id.
            var menuItems = MenuItems?.ToList();
            
            if (menuItems != null && menuItems.Any())
            {
                // Skipped items keep their index, so ids still match positions in
                // ViewModel.MenuItems; for items [A disabled, B toolbar], B gets id 1 and
                // selecting it runs ElementAt(1), which is B.
                for (var i = 0; i < menuItems.Count; i++)
                {
                    var item = menuItems[i];
                    
                    if (!item.Enabled)
                        continue;
                    
                    // The first enabled FAB item takes the button and ends the loop, so items
                    // listed after it are never added to the menu.
                    if (item.AndroidPosition == AndroidPosition.FloatingActionButton)
                    {
                        var floatingButton = FragmentView.FindViewById<FloatingActionButton>(Resource.Id.FAB);
                        // A layout without a FAB view also ends the loop here, leaving the
                        // remaining items out of the menu.
                        if (floatingButton == null)
                            break;

                        // The handler of an earlier rebuild is removed before the new one is
                        // attached, so a tap runs only the current item's command, once.
                        if (_fabClick != null)
                            floatingButton.Click -= _fabClick;
                        // The lambda captures the loop-local item, so the handler runs the command
                        // of the item that was current when the menu was built.
                        _fabClick = (s, e) => item.Command.Execute();
                        floatingButton.Click += _fabClick;
                        floatingButton.Visibility = ViewStates.Visible;
                        floatingButton.SetImageResource(GetMenuIcon(item.Icon));
                        
                        break;
                    }
                    
                    // Items positioned None take up an index but get no menu entry.
                    if (item.AndroidPosition == AndroidPosition.None)
                        continue;
                    
                    // Any item with an icon is always shown as an action with that icon; without
                    // an icon, Toolbar items show as text actions and all other positions go to
                    // the overflow.
                    if (item.Icon != MenuItemIcon.None)
                        menu.Add(0, i, 0, item.Text).SetIcon(GetMenuIcon(item.Icon)).SetShowAsAction(ShowAsAction.Always);
                    else if (item.AndroidPosition == AndroidPosition.Toolbar)
                        menu.Add(0, i, 0, item.Text).SetShowAsAction(ShowAsAction.Always);
                    else
                        menu.Add(0, i, 0, item.Text);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The bounds check limits this to ids produced by OnCreateOptionsMenu; other ids, such
            // as the home/up button, fall through to the base class.
            if (ViewModel.MenuItems != null && ViewModel.MenuItems.Any() && item.ItemId < ViewModel.MenuItems.Count())
            {
                // Returning true after running the command marks the selection as handled.
                ViewModel.MenuItems.ElementAt(item.ItemId).Command?.Execute();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Add and Done have their own drawables; every other value, None included, falls back to
        /// the close drawable.
        /// </summary>
        public int GetMenuIcon(MenuItemIcon icon)
        {
            switch (icon)
            {
                case MenuItemIcon.Add:
                    return Resource.Drawable.add;
                case MenuItemIcon.Done:
                    return Resource.Drawable.done;
                default:
                    return Resource.Drawable.close;
            }
        }
        
        /// <summary>
        /// Hook run just before a field error is shown, so a subclass can clear errors left from an
        /// earlier message.
        /// </summary>
        protected virtual void ResetFields() {}
        
        protected virtual void OnInteractionRequested(object sender, MvxValueEventArgs<InteractionModel> eventArgs)
        {
            // Requests that arrive while the fragment is not added are dropped, since the handlers
            // below need its Activity or Context; null payloads are ignored too.
            if (!IsAdded || eventArgs.Value == null) return;
            
            switch (eventArgs.Value)
            {
                case InteractionMessageModel message:
                    ShowInteractionMessage(message);
                    break;
                case InteractionAlertModel alert:
                    ShowInteractionAlertMessage(alert);
                    break;
                case InteractionAddToAgendaModel addToAgenda:
                    ShowInteractionAddToAgenda(addToAgenda);
                    break;
                case InteractionCopyModel copyLink:
                    ProcessCopyLink(copyLink);
                    break;
                case InteractionShareModel share:
                    // Share types other than these four are ignored.
                    switch (share.Model.Type)
                    {
                        case OpenAppType.Url:
                            ProcessOpenUrl(share);
                            break;
                        case OpenAppType.Sms:
                            ProcessOpenSms(share);   
                            break;
                        case OpenAppType.Email:
                            ProcessOpenMail(share);
                            break;
                        case OpenAppType.Event:
                            ProcessShareEvent(share);
                            break;
                    }
                    break;
                case InteractionSendEmailModel sendEmail:
                    ProcessOpenMail(sendEmail);
                    break;
                case InteractionNotificationTokenModel _:
                    NotificationTokenHelper.UpdateNotificationToken(null);
                    break;
            }
        }
        
        private void ProcessShareEvent(InteractionShareModel model)
        {
            // Sends the share model's Url as plain text through a chooser that has an empty title.
            var sendIntent = new Intent(Intent.ActionSend);
            sendIntent.SetType("text/plain");
            sendIntent.PutExtra(Intent.ExtraText, model.Model.Url);
            Activity.StartActivity(Intent.CreateChooser(sendIntent, ""));
        }
        
        private void ProcessOpenSms(InteractionShareModel model)
        {
            var sendIntent = new Intent(Intent.ActionView);
            // The bare "sms:" URI opens a messaging app with no recipient, and the text goes in
            // the sms_body extra.
            sendIntent.SetData(Uri.Parse("sms:"));
            sendIntent.PutExtra("sms_body", model.Model.Message);
            Activity.StartActivity(sendIntent);
        }

        private void ProcessOpenMail(InteractionModel interaction)
        {
            switch (interaction)
            {
                case InteractionShareModel model:
                {
                    // The share case uses an empty mailto address and an empty recipient array;
                    // its subject is the localized prefix followed by the model's Name.
                    var sendIntent = new Intent(Intent.ActionSendto, Uri.FromParts("mailto", "", null));
                
                    sendIntent.PutExtra(Intent.ExtraSubject, ("Subscribe_to___".Localize() + model.Model.Name));
                    sendIntent.PutExtra(Intent.ExtraText, model.Model.Message);
                    sendIntent.PutExtra(Intent.ExtraEmail, new string[0]{});
                
                    Activity.StartActivity(Intent.CreateChooser(sendIntent, "ExportSendViaEmail".Localize()));
                    break;
                }
                case InteractionSendEmailModel sendEmailModel:
                {
                    // The organizer address is supplied both in the mailto URI and in ExtraEmail,
                    // so the mail app receives it either way.
                    var sendIntent = new Intent(Intent.ActionSendto, Uri.FromParts("mailto", sendEmailModel.OrganizerEmail, null));

                    sendIntent.PutExtra(Intent.ExtraSubject, sendEmailModel.Name);
                    sendIntent.PutExtra(Intent.ExtraEmail, new[] { sendEmailModel.OrganizerEmail });
                
                    Activity.StartActivity(Intent.CreateChooser(sendIntent, "ExportSendViaEmail".Localize()));
                    break;
                }
            }
        }

        private void ProcessOpenUrl(InteractionShareModel model)
        {
            var sendIntent = new Intent(Intent.ActionView);
            
            // The Url is parsed as given; unlike the calendar intent, no check is made that some
            // app can open it.
            sendIntent.SetData(Uri.Parse(model.Model.Url));
            Activity.StartActivity(sendIntent);
        }

        private void ProcessCopyLink(InteractionCopyModel model)
        {
            var clipboard = (ClipboardManager) Activity.GetSystemService(Context.ClipboardService);
            // The clip is stored with a null label and the copy link as its only text.
            clipboard.PrimaryClip = ClipData.NewPlainText(null, model.CopyLink);
        }

        private void ShowInteractionMessage(InteractionMessageModel model)
        {
            // A field error is set only when a field name is given, and ResetFields runs first so
            // a single field shows the new error.
            if (!string.IsNullOrEmpty(model.Field))
            {
                ResetFields();

                var field = GetField(model.Field);
                // The exact type check skips subclasses of TextInputLayout, and with the default
                // GetField returning null no error is set at all.
                if (field?.GetType() == typeof(TextInputLayout))
                    field.Error = model.LocalizedMessage;
            }

            // The toast appears whether or not a field was marked.
            if (Context != null)
                ToastHelper.ShowToast(Context, model.LocalizedMessage, model.Type);
        }
        
        /// <summary>
        /// Subclasses map a field name from an InteractionMessageModel to their input layout; the
        /// base maps every name to none.
        /// </summary>
        protected virtual TextInputLayout GetField(string name) => null;

        private void ShowInteractionAlertMessage(InteractionAlertModel model)
        {
            // A bottom sheet is shown only when there are buttons; with none, nothing is shown,
            // and the normal dialog path is skipped in both cases.
            if (model.Type == InteractionAlertType.BottomSheet)
            {
                if (model.Buttons?.Any() == true)
                {
                    var bottomDialog = new MvxBottomSheetDialog((IMvxAndroidBindingContext) BindingContext, model);
                    bottomDialog.Show(ChildFragmentManager, null);
                }
                
                return;
            }
            
            AlertDialog.Builder dialog = new AlertDialog.Builder(Context);
            // Declared before the adapter callback so the callback can dismiss the dialog once it
            // is assigned from dialog.Show.
            AlertDialog alertDialog = null;
            var dialogView = this.BindingInflate(Resource.Layout.view_dialog, null);
            
            var recyclerView = dialogView.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.MvxRecycler);
            recyclerView.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(this.Context, AndroidX.RecyclerView.Widget.LinearLayoutManager.Vertical, false));
            recyclerView.OverScrollMode = OverScrollMode.Never;
            
            dialog.SetTitle(model.Title);
            dialog.SetMessage(model.Description);

            // An AlertDialog has one slot each for positive, neutral and negative buttons, so when
            // any type repeats all buttons go into the list instead; for example two Positive
            // buttons and one Cancel produce a three-row list.
            if (model.Buttons?.GroupBy(x => x.Type).Any(x => x.Count() > 1) == true)
            {
                recyclerView.SetAdapter(new DialogDefinitionAdapter((IMvxAndroidBindingContext) BindingContext, model.Buttons, x =>
                {
                    try
                    {
                        // Any failure while running the clicked button's command is reported to
                        // App Center and swallowed, so the dialog stays open when it fails.
                        var clickedButton = (InteractionButtonModel)((DialogButtonDefinition) x).DataContext;
                        clickedButton.Command?.Execute(clickedButton.Data);
                        alertDialog?.Dismiss();
                    }
                    catch (Exception ex)
                    {
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    }
                }));
                
                dialog.SetView(dialogView);
                
                // Only when you have more than 1 button!
                var cancel = model.Buttons.FirstOrDefault(x => x.Type == InteractionButtonType.Cancel);
                // The Cancel button also appears as a list row, since the adapter receives every
                // button.
                if (cancel != null)
                    dialog.SetNegativeButton(cancel.Label, (s, e) => cancel.Command?.Execute(cancel.Data));
            }
            else if (model.TextFields?.Any() == true)
            {
                // Text fields fill the list and the buttons go into the dialog's standard slots.
                recyclerView.SetAdapter(new DialogDefinitionAdapter((IMvxAndroidBindingContext) BindingContext, model.TextFields));
                dialog.SetView(dialogView);
                dialog = GetButtons(dialog, model);
            }
            else
                dialog = GetButtons(dialog, model);
            
            alertDialog = dialog.Show();
            // Clearing these window flags lets the dialog's text fields take focus and bring up
            // the soft keyboard.
            alertDialog.Window.ClearFlags(WindowManagerFlags.NotFocusable | WindowManagerFlags.AltFocusableIm);
        }
        
        private AlertDialog.Builder GetButtons(AlertDialog.Builder dialog, InteractionAlertModel model)
        {
            // Each type fills its matching dialog slot; a later button of the same type replaces
            // an earlier one, and any other type adds no button.
            foreach (var button in model.Buttons)
            {
                switch (button.Type)
                {
                    case InteractionButtonType.Positive:
                        dialog.SetPositiveButton(button.Label, (s, e) => button.Command?.Execute(button.Data));
                        break;
                    case InteractionButtonType.Neutral:
                        dialog.SetNeutralButton(button.Label, (s, e) => button.Command?.Execute(button.Data));
                        break;
                    case InteractionButtonType.Cancel:
                        dialog.SetNegativeButton(button.Label, (s, e) => button.Command?.Execute(button.Data));
                        break;
                }
            }

            return dialog;
        }

        private void ShowInteractionAddToAgenda(InteractionAddToAgendaModel model)
        {
            if (model != null)
            {
                // Java calendar months are zero-based, so .NET month 3 (March) becomes 2; the
                // calendar uses the device's default time zone.
                var time = new GregorianCalendar(model.Start.Year,
                    model.Start.Month - 1,
                    model.Start.Day,
                    model.Start.Hour,
                    model.Start.Minute,
                    model.Start.Second);

                var intent = new Intent(Intent.ActionInsert)
                    .SetData(CalendarContract.Events.ContentUri)
                    .PutExtra(CalendarContract.ExtraEventBeginTime, time.TimeInMillis)
                    .PutExtra(CalendarContract.Events.InterfaceConsts.Title, model.Title)
                    .PutExtra(CalendarContract.Events.InterfaceConsts.Description, model.Description);

                // The end time is optional; without it only the begin time is passed to the
                // calendar app.
                if (model.End.HasValue)
                {
                    var endTime = new GregorianCalendar(model.End.Value.Year,
                        model.End.Value.Month - 1,
                        model.End.Value.Day,
                        model.End.Value.Hour,
                        model.End.Value.Minute,
                        model.End.Value.Second);
                    intent.PutExtra(CalendarContract.ExtraEventEndTime, endTime.TimeInMillis);
                }
                
                // The chooser, titled with the model's Label, starts only if some app can handle
                // the insert intent; otherwise nothing happens.
                if (intent.ResolveActivity(Context.PackageManager) != null)
                    Activity?.StartActivity(Intent.CreateChooser(intent, model.Label));
            }
        }
        
        protected void ToggleTextInputLayoutsAnimation(ViewGroup view)
        {
            // Walks the view tree recursively; nested TextInputLayouts are flipped but not
            // searched further.
            for (var i = 0; i < view.ChildCount; i++)
            {
                var childView = view.GetChildAt(i);

                if (childView is TextInputLayout layout)
                    layout.HintAnimationEnabled = !layout.HintAnimationEnabled;
                else if (childView is ViewGroup childGroup)
                    ToggleTextInputLayoutsAnimation(childGroup);
            }
        }

        /// <summary>
        /// The default reports that the back press was not handled; subclasses override it to
        /// return true when they handle it themselves.
        /// </summary>
        public virtual bool OnBackPressed()
        {
            return false;
        }

        public virtual bool OnMenuBackPressed()
        {
            return false;
        }

        public virtual bool OnBackPressedSingleStack()
        {
            return false;
        }
        
        /// <summary>
        /// Cleared whenever the view is created; subclasses keep their editable fields here.
        /// </summary>
        protected List<EditText> EditableViews = new List<EditText>();
    }
}
