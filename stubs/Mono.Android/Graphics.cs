// Stand-in for Mono.Android's Android.Graphics types 003 uses: colors, points, typefaces and drawables (no drawing).
using System.Globalization;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public Color(byte r, byte g, byte b, byte a)
        {
            argb = (a << 24) | (r << 16) | (g << 8) | b;
        }

        public static Color Transparent => new Color(0);

        /// <summary>"#RRGGBB" (opaque) or "#AARRGGBB".</summary>
        public static Color ParseColor(string colorString)
        {
            var hex = colorString.TrimStart('#');
            // Only hex forms are accepted here; Android's ParseColor also takes color names such
            // as "red".
            if (colorString[0] != '#' || (hex.Length != 6 && hex.Length != 8))
                throw new System.ArgumentException("Unknown color: " + colorString);
            uint value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return new Color(unchecked((int)(hex.Length == 6 ? value | 0xFF000000 : value)));
        }

        public static implicit operator int(Color color) => color.argb;

        public static bool operator ==(Color left, Color right) => left.argb == right.argb;

        public static bool operator !=(Color left, Color right) => left.argb != right.argb;

        public override bool Equals(object obj) => obj is Color other && other.argb == argb;

        public override int GetHashCode() => argb;
    }

    public class Point : Java.Lang.Object
    {
        public int X;

        public int Y;
    }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface Default { get; } = new Typeface();

        /// <summary>Text is never drawn here, so the font file is not read.</summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            // Any path succeeds here, where Android throws when the font asset cannot be found.
            return new Typeface();
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class GradientDrawable : Drawable
    {
        public ColorStateList Color { get; private set; }

        public void SetColor(int argb)
        {
            Color = ColorStateList.ValueOf(new Color(argb));
        }
    }

    public class LayerDrawable : Drawable
    {
        readonly Drawable[] layers;
        readonly int[] ids;

        public LayerDrawable(Drawable[] layers)
        {
            this.layers = layers;
            ids = new int[layers.Length];
        }

        public void SetId(int index, int id)
        {
            ids[index] = id;
        }

        public Drawable FindDrawableByLayerId(int id)
        {
            int index = System.Array.IndexOf(ids, id);
            return index < 0 ? null : layers[index];
        }
    }
}
