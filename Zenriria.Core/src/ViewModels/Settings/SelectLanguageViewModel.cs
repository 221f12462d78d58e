using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Plugin.Multilingual;
using Shared.BL.Interfaces;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.General;

namespace Zenriria.Core.ViewModels.Settings
{
    /// <summary>
    /// The languages of the app to pick from; the pick becomes the app's culture, so its labels,
    /// and is kept in the local settings for the next start.
    /// </summary>
    public class SelectLanguageViewModel : BaseViewModel
    {
        /// <summary>
        /// The app's languages by code, each named in its own language.
        /// </summary>
        static readonly Dictionary<string, string> Languages = new Dictionary<string, string>
        {
            ["en"] = "English",
            ["nl"] = "Nederlands"
        };

        readonly ILocalSettingsBL _localSettingsBL;
        IEnumerable<Section> _sections;

        public SelectLanguageViewModel(IMvxNavigationService navigationService, ILocalSettingsBL localSettingsBL) : base(navigationService)
        {
            _localSettingsBL = localSettingsBL;
            ShowSections();
        }

        public IEnumerable<Section> Sections
        {
            get => _sections;
            set => SetProperty(ref _sections, value);
        }

        /// <summary>
        /// The name of the language with this code; without one, of the language the app shows.
        /// </summary>
        public static string NameOf(string code)
        {
            return Languages.TryGetValue(code ?? CrossMultilingual.Current.CurrentCultureInfo.TwoLetterISOLanguageName, out var name) ? name : Languages["en"];
        }

        /// <summary>
        /// Makes the language with this code the app's culture.
        /// </summary>
        public static void Apply(string code)
        {
            if (!string.IsNullOrEmpty(code))
                CrossMultilingual.Current.CurrentCultureInfo = new CultureInfo(code);
        }

        void ShowSections()
        {
            ViewTitle = "Language".Localize();
            var current = NameOf(_localSettingsBL.GetLanguage());
            Sections = new List<Section>
            {
                new Section
                {
                    Header = "Language".Localize(),
                    Rows = Languages.Select(it => (Row)new DefaultRow
                    {
                        Title = it.Value,
                        Selectable = true,
                        Selected = it.Value == current,
                        Data = it.Key,
                        ClickCommand = new MvxCommand<string>(Select)
                    }).ToList()
                }
            };
        }

        void Select(string code)
        {
            Apply(code);
            _localSettingsBL.SetLanguage(code);
            ShowSections();
        }
    }
}
