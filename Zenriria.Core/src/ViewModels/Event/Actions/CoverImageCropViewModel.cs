using MvvmCross.Navigation;
using Zenriria.Core.Extensions;

namespace Zenriria.Core.ViewModels.Event.Actions
{
    /// <summary>
    /// The screen where a picture is cropped to become an event's cover.
    /// </summary>
    public class CoverImageCropViewModel : BaseViewModel
    {
        public CoverImageCropViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            ViewTitle = "Cover_image".Localize();
        }
    }
}
