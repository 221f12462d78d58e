/*
 * Builds a fixed list once in the constructor: the version row, then Terms and Privacy rows. Each
 * link row hands its key to one shared command, which raises a share interaction to open a named
 * URL.
 */
using System.Collections.Generic;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Platform.ICore.Services.OpenApp;
using Xamarin.Essentials;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message.Share;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.General;

namespace Zenriria.Core.ViewModels.Settings
{
    /// <summary>
    /// About the app: its version, and links that open in the browser.
    /// </summary>
    public class InformationViewModel : BaseViewModel
    {
        public InformationViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            ViewTitle = "Information".Localize();
            // The key comes from the row's Data. It gives the name directly and the URL as key
            // plus "_url"; for example, "Terms" localizes "Terms" and "Terms_url".
            var open = new MvxCommand<string>(key => Interaction.Raise(new InteractionShareModel(new OpenAppModel { Name = key.Localize(), Url = (key + "_url").Localize() })));
            Sections = new List<Section>
            {
                new Section
                {
                    Header = ViewTitle,
                    Rows = new List<Row>
                    {
                        new ValueRow { Title = "Version".Localize(), Value = VersionTracking.CurrentVersion },
                        new DefaultRow { Title = "Terms".Localize(), Clickable = true, Data = "Terms", ClickCommand = open },
                        new DefaultRow { Title = "Privacy".Localize(), Clickable = true, Data = "Privacy", ClickCommand = open }
                    }
                }
            };
        }

        /// <summary>
        /// Get-only, so it is fixed for the view model's life and does not follow a language
        /// change.
        /// </summary>
        public IEnumerable<Section> Sections { get; }
    }
}
