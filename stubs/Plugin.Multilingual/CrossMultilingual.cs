// Stand-in for the Plugin.Multilingual package (not served here): the app's current culture,
// which is the culture of the thread that asks; setting it sets it for every thread.
using System.Globalization;

namespace Plugin.Multilingual
{
    public interface IMultilingual
    {
        CultureInfo CurrentCultureInfo { get; set; }
    }

    public static class CrossMultilingual
    {
        public static IMultilingual Current { get; } = new Multilingual();

        class Multilingual : IMultilingual
        {
            public CultureInfo CurrentCultureInfo
            {
                get => CultureInfo.CurrentUICulture;
                set => CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = value;
            }
        }
    }
}
