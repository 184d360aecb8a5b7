using System;
using Xamarin.Forms;

namespace RecipeApp.Behaviors
{
    public enum AnimationType
    {
        Scale
    }

    /// <summary>
    /// Animates the view it is attached to each time the view is tapped, as feedback for an icon
    /// used as a button; the view's own tap handlers still do the work.
    /// </summary>
    public class ViewTappedButtonBehavior : Behavior<View>
    {
        public static readonly BindableProperty AnimationTypeProperty =
            BindableProperty.Create(nameof(AnimationType), typeof(AnimationType), typeof(ViewTappedButtonBehavior), AnimationType.Scale);

        public AnimationType AnimationType
        {
            get { return (AnimationType)GetValue(AnimationTypeProperty); }
            set { SetValue(AnimationTypeProperty, value); }
        }

        readonly TapGestureRecognizer tap = new TapGestureRecognizer();

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            tap.Tapped += Tapped;
            bindable.GestureRecognizers.Add(tap);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            bindable.GestureRecognizers.Remove(tap);
            tap.Tapped -= Tapped;
            base.OnDetachingFrom(bindable);
        }

        async void Tapped(object sender, EventArgs e)
        {
            var view = (View)sender;
            switch (AnimationType)
            {
                case AnimationType.Scale:
                    await view.ScaleTo(0.8, 100);
                    await view.ScaleTo(1, 100);
                    break;
            }
        }
    }
}
