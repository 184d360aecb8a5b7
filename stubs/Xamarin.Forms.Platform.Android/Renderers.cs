// Stand-in for the renderer types of Xamarin.Forms' Android platform that 003 uses: renderers keep their Forms
// element and native view; Platform finds the renderer registered for an element's type.
using System;
using System.ComponentModel;
using Android.Content;
using Xamarin.Forms.Internals;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }

        AView View { get; }

        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public abstract class FormsViewGroup : global::Android.Views.ViewGroup
    {
        protected FormsViewGroup(Context context) : base(context)
        {
        }
    }

    /// <summary>Setting the element sends OnElementChanged; the element's PropertyChanged goes to OnElementPropertyChanged.</summary>
    public abstract class VisualElementRenderer<TElement> : FormsViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public AView View => this;

        /// <summary>
        /// SetElement here only moves the PropertyChanged handler and raises OnElementChanged;
        /// Xamarin.Forms' VisualElementRenderer also builds renderers for the element's children
        /// and adds their views, which this stub never does.
        /// </summary>
        public void SetElement(VisualElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            Element = (TElement)element;
            if (Element != null)
                Element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Empty in this stub, so child views are never positioned; in Xamarin.Forms this lays out
        /// the child renderers within the element's bounds.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
                Element.PropertyChanged -= OnElementPropertyChanged;
            base.Dispose(disposing);
        }
    }

    /// <summary>Shows one native control, which fills the renderer.</summary>
    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null)
                RemoveView(Control);
            Control = control;
            AddView(control);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            if (Control == null)
                return;
            Control.Measure(MeasureSpec.MakeMeasureSpec(r - l, global::Android.Views.MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(b - t, global::Android.Views.MeasureSpecMode.Exactly));
            Control.Layout(0, 0, r - l, b - t);
        }
    }

    /// <summary>The renderer of an element whose type has none registered: a view that holds the element.</summary>
    internal class DefaultRenderer : VisualElementRenderer<VisualElement>
    {
        public DefaultRenderer(Context context) : base(context)
        {
        }
    }

    public partial class Platform
    {
        public static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null);

        public static IVisualElementRenderer GetRenderer(VisualElement bindable)
        {
            return (IVisualElementRenderer)bindable.GetValue(RendererProperty);
        }

        public static void SetRenderer(VisualElement bindable, IVisualElementRenderer value)
        {
            bindable.SetValue(RendererProperty, value);
        }

        /// <summary>A new renderer of the type registered for the element's type (or a base type), given the element.</summary>
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            var rendererType = Registrar.Registered.GetHandlerTypeForObject(element);
            var renderer = rendererType == null ? new DefaultRenderer(context) : (IVisualElementRenderer)Activator.CreateInstance(rendererType, context);
            renderer.SetElement(element);
            return renderer;
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self)
        {
            return new global::Android.Graphics.Color((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
        }
    }
}
