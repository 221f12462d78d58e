/*
 * Binds an account picture row to an AccountPictureModel: the avatar shows the profile image, or
 * text on a coloured background, and a tap runs the model's command. The avatar's corner transform
 * is set once in the constructor, and the bindings are deferred until a data context exists.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Zenriria.Core.Models.View.Account;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Color;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Converters;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components;
using FFImageLoading.Transformations;
using FFImageLoading.Work;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions;

public class AccountPictureDefinition : DefinitionBaseAdapter.ViewHolder
{
    public AccountPictureDefinition(View itemView, IMvxAndroidBindingContext context) :
        base(itemView, context)
    {
        // Corner radius is 5 dp converted to pixels, so it looks the same on every screen density.
        ImageLoadingView avatar = ItemView.FindViewById<ImageLoadingView>(Resource.Id.Avatar);
        avatar.SetImageTransforms(new List<ITransformation>
        {
            new RoundedTransformation(ContextHelper.ConvertToPx(5, Android.Util.ComplexUnitType.Dip))
        });

        // DelayBind defers these bindings until the holder receives its DataContext.
        this.DelayBind(() =>
        {
            var set = this.CreateBindingSet<AccountPictureDefinition, AccountPictureModel>();

            // HideImage is the inverse of HasProfilePicture, so a model without a picture hides
            // the image.
            set.Bind(avatar)
                .For(x => x.HideImage)
                .To(vm => vm.HasProfilePicture)
                .WithConversion<InvertBoolConverter>()
                .OneWay();

            set.Bind(avatar)
                .For(x => x.ImagePath)
                .To(vm => vm.ProfilePictureUrl);

            set.Bind(avatar)
                .For(x => x.Text)
                .To(vm => vm.AvatarText)
                .OneWay();

            // The model's Color is converted to a native Android colour before reaching the view.
            set.Bind(avatar)
                .For(x => x.TextBackgroundColor)
                .To(vm => vm.Color)
                .WithConversion<MvxNativeColorValueConverter>()
                .OneWay();

            set.Apply();
        });
    }
        
    /// <summary>
    /// Runs the command with the model itself as the parameter, but only if the context is an
    /// AccountPictureModel, the command is set and CanExecute allows it.
    /// </summary>
    protected override void OnItemViewClick(object sender, EventArgs e)
    {
        if (DataContext is AccountPictureModel model && model.Command != null &&
            model.Command.CanExecute(model))
            model.Command.Execute(model);
    }
}
