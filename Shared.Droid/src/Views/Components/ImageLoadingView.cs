using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Work;
using Shared.Droid.Helpers;

namespace Shared.Droid.Views.Components
{
    /// <summary>
    /// An image loaded from ImagePath, over a text that shows while there is no image: a name's
    /// initials (Text) or an icon from the icon font (IconCode).
    /// </summary>
    public class ImageLoadingView : FrameLayout
    {
        readonly ImageView _image;
        readonly TextView _text;
        IList<ITransformation> _transformations = new List<ITransformation>();
        string _imagePath;
        Color _textBackgroundColor;

        public ImageLoadingView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _text = new TextView(context) { Gravity = GravityFlags.Center };
            _image = new ImageView(context);
            AddView(_text, new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            AddView(_image, new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public string Text
        {
            get => _text.Text;
            set => _text.Text = value;
        }

        public string IconCode
        {
            get => _text.Text;
            set
            {
                _text.Typeface = FontHelper.GetTypeFace(FontHelper.FontName.DtpImages);
                _text.Text = value;
            }
        }

        /// <summary>
        /// The colour behind the text, seen while there is no image.
        /// </summary>
        public Color TextBackgroundColor
        {
            get => _textBackgroundColor;
            set
            {
                _textBackgroundColor = value;
                _text.SetBackgroundColor(value);
            }
        }

        public ImageView.ScaleType ScaleType
        {
            get => _image.GetScaleType();
            set => _image.SetScaleType(value);
        }

        public bool HideImage
        {
            get => _image.Visibility != ViewStates.Visible;
            set => _image.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Loads the image with the transformations set before; no path clears it.
        /// </summary>
        public string ImagePath
        {
            get => _imagePath;
            set
            {
                _imagePath = value;
                if (string.IsNullOrEmpty(value))
                {
                    _image.SetImageDrawable(null);
                    return;
                }

                ImageService.Instance.LoadUrl(value).Transform(_transformations).Into(_image);
            }
        }

        public void SetImageTransforms(IList<ITransformation> transformations)
        {
            _transformations = transformations;
        }
    }
}
