// Stand-in for FFImageLoading's CachedImage: an Image that also keeps its placeholders and transformations; nothing is decoded.
using System.Collections.Generic;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public static readonly BindableProperty LoadingPlaceholderProperty = BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));
        public static readonly BindableProperty ErrorPlaceholderProperty = BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public ImageSource LoadingPlaceholder
        {
            get { return (ImageSource)GetValue(LoadingPlaceholderProperty); }
            set { SetValue(LoadingPlaceholderProperty, value); }
        }

        public ImageSource ErrorPlaceholder
        {
            get { return (ImageSource)GetValue(ErrorPlaceholderProperty); }
            set { SetValue(ErrorPlaceholderProperty, value); }
        }

        /// <summary>Applied in order to the picture; kept only, since nothing is drawn.</summary>
        public List<ITransformation> Transformations { get; } = new List<ITransformation>();
    }

    /// <summary>A change made to a picture after loading (see FFImageLoading.Transformations).</summary>
    public interface ITransformation
    {
    }
}
