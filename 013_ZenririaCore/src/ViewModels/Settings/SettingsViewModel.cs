using System.Collections.Generic;
using MvvmCross.Navigation;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.ViewModels.Settings
{
    /// <summary>
    /// The settings tab of the main screen, one section of rows per kind of setting.
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
        IEnumerable<Section> _sections;

        public SettingsViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            ViewTitle = "_settings_".Localize();
        }

        public IEnumerable<Section> Sections
        {
            get => _sections;
            set => SetProperty(ref _sections, value);
        }
    }
}
