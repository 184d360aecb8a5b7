// Stand-in for Syncfusion's gradient view: keeps its linear gradient brush; no gradient is drawn.
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.Graphics
{
    public class SfGradientView : View
    {
        public SfLinearGradientBrush BackgroundBrush { get; set; }
    }

    public class SfLinearGradientBrush
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public List<SfGradientStop> GradientStops { get; } = new List<SfGradientStop>();
    }

    public class SfGradientStop
    {
        public Color Color { get; set; }
        public double Offset { get; set; }
    }
}
