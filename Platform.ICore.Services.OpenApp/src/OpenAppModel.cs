/*
 * Plain data object describing an app entry by name, URL, type, icon, icon colour and message.
 */
using System;

namespace Platform.ICore.Services.OpenApp
{
    public class OpenAppModel
    {
        public OpenAppModel()
        {
            // The type stays Url unless a caller assigns Type.
            this.Type = OpenAppType.Url;
        }
        public string Name { get; set; }

        public string Url { get; set; }

        public OpenAppType Type { get; set; }

        public string Icon { get; set; }

        public string IconColor { get; set; }

        public string Message { get; set; }
    }

}
