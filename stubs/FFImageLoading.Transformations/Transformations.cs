// Stand-in for FFImageLoading's transformations: the settings the app gives; no picture is changed.
using FFImageLoading.Forms;

namespace FFImageLoading.Transformations
{
    public class CircleTransformation : ITransformation
    {
    }

    public class TintTransformation : ITransformation
    {
        public string HexColor { get; set; }
        public bool EnableSolidColor { get; set; }
    }
}
