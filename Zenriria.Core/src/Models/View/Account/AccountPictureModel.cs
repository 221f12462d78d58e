using MvvmCross.Commands;
using MvvmCross.UI;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Account
{
    /// <summary>
    /// The account's picture at the top of the settings; without a picture the initials are shown
    /// on a coloured background.
    /// </summary>
    public class AccountPictureModel : Row
    {
        private string _profilePictureUrl;
        private string _avatarText;

        public string ProfilePictureUrl
        {
            get => _profilePictureUrl;
            set
            {
                if (SetProperty(ref _profilePictureUrl, value))
                    RaisePropertyChanged(nameof(HasProfilePicture));
            }
        }

        public bool HasProfilePicture => !string.IsNullOrEmpty(ProfilePictureUrl);

        /// <summary>
        /// The initials shown when there is no picture.
        /// </summary>
        public string AvatarText
        {
            get => _avatarText;
            set => SetProperty(ref _avatarText, value);
        }

        /// <summary>
        /// The background of the initials.
        /// </summary>
        public MvxColor Color { get; set; }

        /// <summary>
        /// Runs with this model as parameter when the picture is tapped.
        /// </summary>
        public IMvxCommand Command { get; set; }
    }
}
