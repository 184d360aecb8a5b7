// Stand-in for Mono.Android's Context, Resources, assets and the app/activity types 003 and its hosts use.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public Resources Resources => Resources.System;

        public AssetManager Assets { get; } = new AssetManager();
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        /// <summary>
        /// Fixed at 1 here, so dp and px values are equal; Android reports the density of the
        /// device's screen.
        /// </summary>
        public float Density { get; } = 1f;
    }
}

namespace Android.Content.Res
{
    /// <summary>Fonts and other assets; nothing is drawn, so an asset is only named.</summary>
    public class AssetManager : Java.Lang.Object
    {
    }

    public class ColorStateList : Java.Lang.Object
    {
        ColorStateList(int defaultColor)
        {
            DefaultColor = defaultColor;
        }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Android.Graphics.Color color)
        {
            return new ColorStateList(color);
        }
    }

    /// <summary>
    /// The display metrics and the drawables of every assembly that names its Resource class with
    /// [assembly: ResourceDesigner]. A drawable id is looked up among that class's fields
    /// (Resource.Drawable.X, Resource.Layout.X) and read from the assembly's embedded
    /// "Resources/{drawable|layout}/X.xml"; layer ids ("@+id/Y") resolve through Resource.Id.Y.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";

        static readonly Dictionary<int, (global::System.Type designer, string path)> Found = new Dictionary<int, (global::System.Type, string)>();

        public static Resources System { get; } = new Resources();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public Drawable GetDrawable(int id)
        {
            var (designer, path) = Find(id);
            using (var stream = designer.Assembly.GetManifestResourceStream(path))
            {
                if (stream == null)
                    throw new global::System.InvalidOperationException($"Resource {path} (0x{id:x}) is not shipped in {designer.Assembly.GetName().Name}.");
                return Parse(designer, XElement.Load(stream));
            }
        }

        static (global::System.Type designer, string path) Find(int id)
        {
            lock (Found)
            {
                if (Found.TryGetValue(id, out var found))
                    return found;

                foreach (var assembly in global::System.AppDomain.CurrentDomain.GetAssemblies())
                {
                    foreach (var attribute in assembly.GetCustomAttributes<ResourceDesignerAttribute>())
                    {
                        var designer = assembly.GetType(attribute.FullName);
                        foreach (var kind in designer?.GetNestedTypes() ?? new global::System.Type[0])
                        {
                            var field = kind.GetFields(BindingFlags.Public | BindingFlags.Static)
                                .FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id);
                            if (field != null)
                                return Found[id] = (designer, $"Resources/{kind.Name.ToLowerInvariant()}/{field.Name}.xml");
                        }
                    }
                }
            }
            // An unknown id throws InvalidOperationException here, where Android throws
            // Resources.NotFoundException.
            throw new global::System.InvalidOperationException($"Resource ID #0x{id:x} not found.");
        }

        static Drawable Parse(global::System.Type designer, XElement element)
        {
            switch (element.Name.LocalName)
            {
                case "layer-list":
                    var items = element.Elements("item").ToList();
                    var layers = new LayerDrawable(items.Select(item => Parse(designer, item.Elements().First())).ToArray());
                    for (int i = 0; i < items.Count; i++)
                    {
                        var layerId = (string)items[i].Attribute(XName.Get("id", AndroidNs));
                        if (layerId != null)
                            layers.SetId(i, IdOf(designer, layerId));
                    }
                    return layers;
                case "shape":
                    var shape = new GradientDrawable();
                    // Only the solid color is read here; Android also applies a shape's stroke,
                    // corners, gradient and size.
                    var solid = (string)element.Element("solid")?.Attribute(XName.Get("color", AndroidNs));
                    if (solid != null)
                        shape.SetColor(Android.Graphics.Color.ParseColor(solid));
                    return shape;
                // Any other root element, such as a selector or a bitmap, gives an empty Drawable
                // here; Android inflates the matching drawable class.
                default:
                    return new Drawable();
            }
        }

        static int IdOf(global::System.Type designer, string reference)
        {
            var name = reference.Substring(reference.IndexOf('/') + 1);
            return (int)designer.GetNestedType("Id").GetField(name).GetValue(null);
        }
    }
}

namespace Android.App
{
    public class Application
    {
        public static Android.Content.Context Context { get; } = new Android.Content.Context();
    }

    /// <summary>The screen: the view given to SetContentView is attached to the window.</summary>
    public class Activity : Android.Content.Context
    {
        Android.Views.View content;

        public void SetContentView(Android.Views.View view)
        {
            content?.DispatchDetachedFromWindow();
            content = view;
            view.DispatchAttachedToWindow();
        }
    }
}
