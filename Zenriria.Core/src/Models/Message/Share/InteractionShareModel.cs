using Platform.ICore.Services.OpenApp;

namespace Zenriria.Core.Models.Message.Share
{
    /// <summary>
    /// Asks the screen to share through another app; the model's Type says which kind of app.
    /// </summary>
    public class InteractionShareModel : InteractionModel
    {
        public InteractionShareModel(OpenAppModel model)
        {
            Model = model;
        }

        public OpenAppModel Model { get; }
    }
}
