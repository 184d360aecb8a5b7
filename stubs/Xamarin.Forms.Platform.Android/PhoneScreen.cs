// Stand-in for the Android platform head's screen: shows the app's pages as a phone does (Appearing/Disappearing,
// navigation, popups, alerts, pickers, renderers) and lets a driver (the host or a test) see and touch what is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>One line of what the screen shows; Tap/Type act on it as a finger and the keyboard would.</summary>
    public sealed class ScreenItem
    {
        internal ScreenItem(string kind, string text, int depth, object target, Action tap = null, Action<string> type = null)
        {
            Kind = kind;
            Text = text;
            Depth = depth;
            Target = target;
            TapAction = tap;
            TypeAction = type;
        }

        /// <summary>title, toolbar, tab, menu, popup, dialog, choice, label, button, entry, search, check, picker, tap, row, header, action.</summary>
        public string Kind { get; }
        public string Text { get; }
        public int Depth { get; }
        /// <summary>The element, cell, menu item, tab page or dialog the line shows.</summary>
        public object Target { get; }
        internal Action TapAction { get; }
        internal Action<string> TypeAction { get; }
        public bool CanTap => TapAction != null;
        public bool CanType => TypeAction != null;
        public override string ToString() => Kind + ": " + Text;
    }

    /// <summary>An open alert, action sheet, prompt or picker list; it completes with the choice made.</summary>
    public sealed class Dialog
    {
        readonly Action<string> complete;

        internal Dialog(string title, string message, IEnumerable<string> choices, Action<string> complete, bool hasText = false)
        {
            Title = title;
            Message = message;
            Choices = choices.Where(c => c != null).ToList();
            HasText = hasText;
            this.complete = complete;
        }

        public string Title { get; }
        public string Message { get; }
        public IReadOnlyList<string> Choices { get; }
        /// <summary>A prompt's text field.</summary>
        public bool HasText { get; }
        public string Text { get; set; }

        /// <summary>Closes the dialog with this choice (null: dismissed, as back does).</summary>
        public void Choose(string choice) => PhoneScreen.Invoke(() =>
        {
            PhoneScreen.Dialogs.Remove(this);
            complete(choice);
        });
    }

    /// <summary>The phone's screen. Everything runs on the UI thread; calls from other threads wait for it.</summary>
    public static class PhoneScreen
    {
        public const double Width = 360, Height = 640;
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        static List<Page> shown = new List<Page>();
        static readonly HashSet<Element> known = new HashSet<Element>();
        static bool dirty;
        static readonly List<VisualElement> rendered = new List<VisualElement>();
        static VisualElement focused;
        static global::Android.App.Activity activity;
        static Window window;

        public static Application App { get; private set; }
        public static bool HasQuit { get; private set; }

        /// <summary>Creates the app on the UI thread (as the platform head loads it) and shows its MainPage. A second call
        /// starts the app anew, as a new process would: no dialog or popup is left open.</summary>
        public static void Start(Func<Application> createApp)
        {
            Forms.Init();
            Looper.Main.AfterWork = Refresh;
            Invoke(() =>
            {
                if (activity == null)
                {
                    activity = new global::Android.App.Activity();
                    window = new Window(activity);
                    activity.SetContentView(window);
                    window.Layout(0, 0, Px(Width), Px(Height));
                    MessagingCenter.Subscribe<Page, AlertArguments>(typeof(PhoneScreen), Page.AlertSignalName, (page, a) =>
                        Dialogs.Add(new Dialog(a.Title, a.Message, new[] { a.Accept, a.Cancel }, c => a.SetResult(c != null && c == a.Accept))));
                    MessagingCenter.Subscribe<Page, ActionSheetArguments>(typeof(PhoneScreen), Page.ActionSheetSignalName, (page, a) =>
                        Dialogs.Add(new Dialog(a.Title, null, a.Buttons.Concat(new[] { a.Destruction, a.Cancel }), c => a.SetResult(c ?? a.Cancel))));
                    MessagingCenter.Subscribe<Page, PromptArguments>(typeof(PhoneScreen), Page.PromptSignalName, (page, a) =>
                    {
                        Dialog d = null;
                        d = new Dialog(a.Title, a.Message, new[] { a.Accept, a.Cancel }, c => a.SetResult(c == a.Accept ? d.Text ?? "" : null), true) { Text = a.InitialValue };
                        Dialogs.Add(d);
                    });
                    PopupNavigation.Changed += (s, e) =>
                    {
                        dirty = true;
                        Looper.Main.Post(() => { });
                    };
                }
                Dialogs.Clear();
                while (PopupNavigation.Instance.PopupStack.Count > 0)
                    PopupNavigation.Instance.PopAsync();
                App = createApp();
                Application.SetCurrentApplication(App);
                App.DescendantAdded += (s, e) => dirty = true;
                App.SendStart();
                return true;
            });
        }

        internal static void Quit() => HasQuit = true;

        /// <summary>Runs the function on the UI thread and returns its result.</summary>
        public static T Invoke<T>(Func<T> function) => Looper.Main.Invoke(function);

        public static void Invoke(Action action) => Invoke(() => { action(); return true; });

        /// <summary>Waits until the condition holds on the UI thread; false after the timeout. An exception the app left unhandled is thrown here.</summary>
        public static bool RunUntil(Func<bool> condition, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (true)
            {
                ThrowCrash();
                if (Invoke(condition))
                    return true;
                if (DateTime.UtcNow > end)
                    return false;
                Thread.Sleep(20);
            }
        }

        /// <summary>The phone's clock moves on by the given time for the app's timers and delayed work, with no real wait.</summary>
        public static void AdvanceClock(TimeSpan time) => Looper.Main.Advance(time);

        /// <summary>Waits until the UI thread has had nothing to do for the given quiet time (or the timeout passes).</summary>
        public static void WaitIdle(int quietMilliseconds = 300, int timeoutMilliseconds = 15000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
            // A handler still running (say, on a database read) is not idle, unless it waits on the user's choice.
            while (DateTime.UtcNow < end && !(Looper.Main.IsIdle && (Looper.Main.Operations == 0 || Dialogs.Count > 0) && (DateTime.UtcNow - Looper.Main.LastWork).TotalMilliseconds >= quietMilliseconds))
                Thread.Sleep(20);
            ThrowCrash();
        }

        /// <summary>Exceptions the app left unhandled on the UI thread since the last call (a phone would have closed the app).</summary>
        public static IReadOnlyList<Exception> TakeCrashes()
        {
            lock (Looper.Main.Crashes)
            {
                var list = Looper.Main.Crashes.ToList();
                Looper.Main.Crashes.Clear();
                return list;
            }
        }

        static void ThrowCrash()
        {
            var crash = TakeCrashes().FirstOrDefault();
            if (crash != null)
                throw new InvalidOperationException("The app crashed: " + crash.Message, crash);
        }

        /// <summary>The pages now shown, outermost first: MainPage and its current pages, then the open popups.</summary>
        public static IReadOnlyList<Page> ShownPages => Invoke(() => shown.ToList());

        /// <summary>The page the user sees on top: the top popup, else the innermost shown page (the side menu while open).</summary>
        public static Page CurrentPage => Invoke(() => shown.LastOrDefault());

        public static Dialog CurrentDialog => Invoke(() => Dialogs.LastOrDefault());

        public static ScreenItem Find(string text) => Items.FirstOrDefault(i => i.Text != null && i.Text.Contains(text));

        public static void Tap(ScreenItem item)
        {
            if (!item.CanTap)
                throw new InvalidOperationException("Nothing to tap: " + item);
            Invoke(item.TapAction);
        }

        public static void Type(ScreenItem item, string text)
        {
            if (!item.CanType)
                throw new InvalidOperationException("No text field: " + item);
            Invoke(() => item.TypeAction(text));
        }

        /// <summary>A swipe over a native list (a row from a renderer): it moves by most of its height, down or up.</summary>
        public static void Scroll(ScreenItem item, bool down) => Invoke(() =>
        {
            var view = item.Target is VisualElement element ? Platform.GetRenderer(element)?.View : null;
            while (view != null && !(view is global::Android.Widget.ScrollView))
                view = view.Parent as global::Android.Views.View;
            if (view == null)
                throw new InvalidOperationException("Nothing scrolls there: " + item);
            view.ScrollTo(0, view.ScrollY + (down ? 1 : -1) * view.Height * 4 / 5);
        });

        public static void SwitchTab(int index) => Invoke(() =>
        {
            var tabs = shown.OfType<TabbedPage>().LastOrDefault() ?? throw new InvalidOperationException("No tabs shown.");
            tabs.CurrentPage = tabs.Children[index];
        });

        public static void OpenMenu() => Invoke(() =>
        {
            var flyout = shown.OfType<FlyoutPage>().LastOrDefault() ?? throw new InvalidOperationException("No side menu here.");
            flyout.IsPresented = true;
        });

        /// <summary>The back key: closes a dialog, a popup or the side menu, else the app's pages handle it; false when the app would be left.</summary>
        public static bool Back() => Invoke(() =>
        {
            var dialog = Dialogs.LastOrDefault();
            if (dialog != null)
            {
                dialog.Choose(null);
                return true;
            }
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
            {
                if (!popups[popups.Count - 1].SendBackButtonPressed())
                    PopupNavigation.Instance.PopAsync();
                return true;
            }
            var flyout = shown.OfType<FlyoutPage>().LastOrDefault(f => f.IsPresented);
            if (flyout != null)
            {
                flyout.IsPresented = false;
                return true;
            }
            return App.MainPage?.SendBackButtonPressed() ?? false;
        });

        /// <summary>After each piece of UI work: which pages are shown now, their Appearing/Disappearing, renderers and layout
        /// (each shown page fills the screen, as its page renderer makes it).</summary>
        static void Refresh()
        {
            if (App == null)
                return;
            var roots = new List<Page>();
            var now = new List<Page>();
            if (App.MainPage != null)
            {
                roots.Add(App.MainPage);
                AddShown(App.MainPage, now);
            }
            foreach (var popup in PopupNavigation.Instance.PopupStack)
            {
                roots.Add(popup);
                now.Add(popup);
            }
            if (!dirty && now.SequenceEqual(shown))
                return;
            dirty = false;
            foreach (var root in roots)
                Realize(root);
            foreach (var page in now)
                page.Layout(new Rectangle(0, 0, Width, Height));
            PlaceRenderers(now);
            var gone = shown.Except(now).Reverse().ToList();
            var come = now.Except(shown).ToList();
            shown = now;
            foreach (var page in gone)
                page.SendDisappearing();
            foreach (var page in come)
                page.SendAppearing();
        }

        static void AddShown(Page page, List<Page> list)
        {
            list.Add(page);
            if (page is NavigationPage navigation && navigation.CurrentPage != null)
                AddShown(navigation.CurrentPage, list);
            else if (page is TabbedPage tabs && tabs.CurrentPage != null)
                AddShown(tabs.CurrentPage, list);
            else if (page is FlyoutPage flyout)
            {
                if (flyout.Detail != null)
                    AddShown(flyout.Detail, list);
                if (flyout.IsPresented && flyout.Flyout != null)
                    AddShown(flyout.Flyout, list);
            }
        }

        /// <summary>What a platform head does for each element of a page tree: platform-enabled, navigation and focus handled,
        /// a renderer for each type that has one registered.</summary>
        static void Realize(Page root)
        {
            if (known.Add(root))
                root.DescendantAdded += (s, e) => dirty = true;
            foreach (var element in new Element[] { root }.Concat(((IElementController)root).Descendants()).ToList())
                Realize(element);
        }

        static void Realize(Element element)
        {
            if (!(element is VisualElement visual))
                return;
            ((IVisualElementController)visual).IsPlatformEnabled = true;
            if (!known.Add(visual))
                return;
            ((IVisualElementController)visual).FocusChangeRequested += OnFocusChangeRequested;
            if (visual is NavigationPage navigation)
            {
                var controller = (INavigationPageController)navigation;
                controller.PushRequested += OnNavigationRequested;
                controller.PopRequested += OnNavigationRequested;
                controller.PopToRootRequested += OnNavigationRequested;
                controller.InsertPageBeforeRequested += OnNavigationRequested;
                controller.RemovePageRequested += OnNavigationRequested;
            }
            if (Registrar.Registered.GetHandlerTypeForObject(visual) != null && Platform.GetRenderer(visual) == null)
            {
                Platform.SetRenderer(visual, Platform.CreateRendererWithContext(visual, activity));
                rendered.Add(visual);
                visual.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "X" || e.PropertyName == "Y" || e.PropertyName == "Width" || e.PropertyName == "Height" || e.PropertyName == "IsVisible")
                        dirty = true;
                };
            }
        }

        /// <summary>The views of the renderers on the shown pages are in the window, each at its element's place on the screen.</summary>
        static void PlaceRenderers(List<Page> pages)
        {
            var onScreen = rendered.Where(e => IsShown(e, pages)).ToList();
            for (int i = window.ChildCount - 1; i >= 0; i--)
                if (!onScreen.Any(e => Platform.GetRenderer(e).View == window.GetChildAt(i)))
                    window.RemoveViewAt(i);
            foreach (var element in onScreen)
            {
                var view = Platform.GetRenderer(element).View;
                bool added = view.Parent == null;
                if (added)
                    window.AddView(view);
                var bounds = element.Bounds;
                for (var parent = element.Parent as VisualElement; parent != null; parent = parent.Parent as VisualElement)
                    bounds = bounds.Offset(parent.X, parent.Y);
                int left = Px(bounds.X), top = Px(bounds.Y), right = Px(bounds.Right), bottom = Px(bounds.Bottom);
                if (!added && view.Left == left && view.Top == top && view.Right == right && view.Bottom == bottom)
                    continue;
                var mode = global::Android.Views.MeasureSpecMode.Exactly;
                view.Measure(global::Android.Views.View.MeasureSpec.MakeMeasureSpec(right - left, mode), global::Android.Views.View.MeasureSpec.MakeMeasureSpec(bottom - top, mode));
                view.Layout(left, top, right, bottom);
            }
        }

        static bool IsShown(Element element, List<Page> pages)
        {
            for (; element != null; element = element.Parent)
            {
                if (element is VisualElement visual && (!visual.IsVisible || visual.Opacity <= 0))
                    return false;
                if (element is Page page)
                    return pages.Contains(page);
            }
            return false;
        }

        internal static float Density => global::Android.Content.Res.Resources.System.DisplayMetrics.Density;

        static int Px(double units) => (int)Math.Round(units * Density);

        /// <summary>A finger on the screen: down and up at the middle of the native view.</summary>
        static void Touch(global::Android.Views.View view)
        {
            var location = new int[2];
            view.GetLocationOnScreen(location);
            float x = location[0] + view.Width / 2f, y = location[1] + view.Height / 2f;
            long time = Environment.TickCount;
            window.DispatchTouchEvent(global::Android.Views.MotionEvent.Obtain(time, time, global::Android.Views.MotionEventActions.Down, x, y, 0));
            window.DispatchTouchEvent(global::Android.Views.MotionEvent.Obtain(time, time, global::Android.Views.MotionEventActions.Up, x, y, 0));
        }

        /// <summary>The activity's content view; the renderers' views are placed in it by PlaceRenderers.</summary>
        sealed class Window : global::Android.Views.ViewGroup
        {
            public Window(global::Android.Content.Context context) : base(context)
            {
            }

            protected override void OnLayout(bool changed, int l, int t, int r, int b)
            {
            }
        }

        static void OnNavigationRequested(object sender, NavigationRequestedEventArgs e)
        {
            // As on a phone, the page transition ends on a later turn of the UI thread, not within the call.
            var done = new TaskCompletionSource<bool>();
            Looper.Main.Post(() => done.SetResult(true));
            e.Task = done.Task;
            dirty = true;
        }

        static void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            var element = (VisualElement)sender;
            e.Result = true;
            if (element is Picker picker && e.Focus)
            {
                OpenPicker(picker);
                return;
            }
            SetFocus(e.Focus ? element : null, element);
        }

        static void SetFocus(VisualElement element, VisualElement losing = null)
        {
            var old = losing ?? focused;
            if (old != null && old != element)
                old.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            focused = element;
            element?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
        }

        static void OpenPicker(Picker picker)
        {
            picker.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            Dialogs.Add(new Dialog(picker.Title, null, picker.Items, c =>
            {
                if (c != null)
                    picker.SelectedIndex = picker.Items.IndexOf(c);
                picker.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            }));
        }

        /// <summary>The lines the screen shows now, top to bottom.</summary>
        public static IReadOnlyList<ScreenItem> Items => Invoke(() =>
        {
            var list = new List<ScreenItem>();
            var dialog = Dialogs.LastOrDefault();
            if (dialog != null)
            {
                list.Add(new ScreenItem("dialog", string.Join(": ", new[] { dialog.Title, dialog.Message }.Where(s => !string.IsNullOrEmpty(s))) + (dialog.HasText ? " [" + dialog.Text + "]" : ""), 0, dialog,
                    type: dialog.HasText ? t => dialog.Text = t : (Action<string>)null));
                foreach (var choice in dialog.Choices)
                    list.Add(new ScreenItem("choice", choice, 1, dialog, () => dialog.Choose(choice)));
                return list;
            }
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
            {
                list.Add(new ScreenItem("popup", popup.Title ?? popup.GetType().Name, 0, popup));
                Walk(popup, 1, list, false);
                return list;
            }
            var chain = shown.ToList();
            var flyout = chain.OfType<FlyoutPage>().LastOrDefault();
            if (flyout != null && flyout.IsPresented)
            {
                list.Add(new ScreenItem("menu", flyout.Flyout.Title, 0, flyout.Flyout));
                Walk(flyout.Flyout, 1, list, false);
                return list;
            }
            var page = chain.LastOrDefault(p => !(p is NavigationPage || p is TabbedPage || p is FlyoutPage));
            if (page == null)
                return list;
            var navigation = chain.OfType<NavigationPage>().LastOrDefault();
            if (navigation != null && NavigationPage.GetHasNavigationBar(page))
            {
                list.Add(new ScreenItem("title", page.Title ?? "", 0, page, navigation.StackDepth > 1 ? () => navigation.SendBackButtonPressed() : (Action)null));
                var titleView = NavigationPage.GetTitleView(page);
                if (titleView != null)
                    Walk(titleView, 1, list, false);
            }
            foreach (var item in chain.SelectMany(p => p.ToolbarItems))
                list.Add(new ScreenItem("toolbar", item.Text ?? ImageName(item.IconImageSource), 0, item, () => ((IMenuItemController)item).Activate()));
            Walk(page, 0, list, false);
            var tabbed = chain.OfType<TabbedPage>().LastOrDefault();
            if (tabbed != null)
                foreach (var tab in tabbed.Children)
                    list.Add(new ScreenItem("tab", (tab == tabbed.CurrentPage ? "*" : "") + tab.Title, 0, tab, () => tabbed.CurrentPage = tab));
            return list;
        });

        /// <summary>Adds the visible lines of an element. Inside a row or a tapped group only what can be used gets a line of its own.</summary>
        static void Walk(Element element, int depth, List<ScreenItem> list, bool inGroup)
        {
            if (element is VisualElement visual)
            {
                if (!visual.IsVisible || visual.Opacity <= 0)
                    return;
                ((IVisualElementController)visual).IsPlatformEnabled = true;
            }
            var taps = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            Action tapped = taps != null && taps.Count > 0 ? () => taps.ForEach(t => t.SendTapped((View)element)) : (Action)null;
            switch (element)
            {
                case ListView listView:
                    WalkList(listView, depth, list);
                    return;
                case SearchBar search:
                    list.Add(new ScreenItem("search", "[" + (string.IsNullOrEmpty(search.Text) ? search.Placeholder : search.Text) + "]", depth, search, Focus(search), text =>
                    {
                        SetFocus(search);
                        search.Text = text;
                        if (!string.IsNullOrEmpty(text))
                            search.OnSearchButtonPressed();
                    }));
                    return;
                case InputView input:
                    list.Add(new ScreenItem("entry", "[" + (string.IsNullOrEmpty(input.Text) ? input.Placeholder : input.Text) + "]", depth, input, Focus(input), text =>
                    {
                        SetFocus(input);
                        input.Text = text;
                        (input as Entry)?.SendCompleted();
                    }));
                    return;
                case Button button:
                    list.Add(new ScreenItem("button", "< " + button.Text + " >", depth, button, () => { if (button.IsEnabled) button.SendClicked(); }));
                    return;
                case CheckBox check:
                    list.Add(new ScreenItem("check", check.IsChecked ? "[x]" : "[ ]", depth, check, () => { if (check.IsEnabled) check.IsChecked = !check.IsChecked; }));
                    return;
                case Picker picker:
                    list.Add(new ScreenItem("picker", (picker.Title ?? "") + ": " + picker.SelectedItem, depth, picker, () => OpenPicker(picker)));
                    return;
                case Label label:
                    if ((!inGroup || tapped != null) && (tapped != null || !string.IsNullOrWhiteSpace(LabelText(label))))
                        list.Add(new ScreenItem(tapped != null ? "tap" : "label", LabelText(label), depth, label, tapped));
                    return;
            }
            if (element is VisualElement rendererOwner && rendered.Contains(rendererOwner))
            {
                // What the renderer shows: native rows, each holding a Forms view.
                foreach (var row in NativeRows(Platform.GetRenderer(rendererOwner)))
                {
                    list.Add(new ScreenItem("row", GroupText(row.Element), depth, row.Element, () => Touch(row.View)));
                    // Native text shown beside the row's view in its native row (a tree row's expander).
                    var nativeRow = (row.View.Parent as global::Android.Views.View)?.Parent as global::Android.Views.ViewGroup;
                    for (int i = 0; nativeRow != null && i < nativeRow.ChildCount; i++)
                        if (nativeRow.GetChildAt(i) is global::Android.Widget.TextView text && text.Visibility == global::Android.Views.ViewStates.Visible && !string.IsNullOrEmpty(text.Text))
                            list.Add(new ScreenItem("tap", text.Text, depth + 1, text, () => Touch(text)));
                    Walk(row.Element, depth + 1, list, true);
                }
                return;
            }
            if (tapped != null)
            {
                var text = GroupText(element);
                list.Add(new ScreenItem("tap", text.Length > 0 ? text : ImageName(element), depth, element, tapped));
                inGroup = true;
            }
            foreach (var child in Children(element))
                Walk(child, depth + (tapped != null ? 1 : 0), list, inGroup);
        }

        static Action Focus(VisualElement element) => () => SetFocus(element);

        /// <summary>A view's children as shown: a layout's children, else what its renderer shows, else its logical children.</summary>
        static IEnumerable<Element> Children(Element element)
        {
            if (element is Layout layout)
                return layout.Children;
            if (element is VisualElement visual && rendered.Contains(visual))
                return NativeRows(Platform.GetRenderer(visual)).Select(r => r.Element);
            return ((IElementController)element).LogicalChildren;
        }

        /// <summary>The renderers of Forms views inside a renderer's native view (a row template's view in a native list) that are
        /// within its bounds on the screen, top to bottom.</summary>
        static IEnumerable<IVisualElementRenderer> NativeRows(IVisualElementRenderer owner)
        {
            int[] Place(global::Android.Views.View view)
            {
                var location = new int[2];
                view.GetLocationOnScreen(location);
                return location;
            }
            var area = Place(owner.View);
            return NativeRows(owner.View, owner).Select(r => new { Row = r, At = Place(r.View) })
                .Where(r => r.At[1] + r.Row.View.Height > area[1] && r.At[1] < area[1] + owner.View.Height)
                .OrderBy(r => r.At[1]).ThenBy(r => r.At[0]).Select(r => r.Row).ToList();
        }

        static IEnumerable<IVisualElementRenderer> NativeRows(global::Android.Views.View view, IVisualElementRenderer owner)
        {
            if (view.Visibility != global::Android.Views.ViewStates.Visible)
                yield break;
            if (view is IVisualElementRenderer inner && inner != owner && inner.Element != null)
            {
                yield return inner;
                yield break;
            }
            if (view is global::Android.Views.ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    foreach (var child in NativeRows(group.GetChildAt(i), owner))
                        yield return child;
        }

        static void WalkList(ListView listView, int depth, List<ScreenItem> list)
        {
            var controller = (IListViewController)listView;
            if (controller.HeaderElement != null)
                Walk(controller.HeaderElement, depth, list, false);
            var items = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
            if (listView.IsGroupingEnabled)
            {
                for (int g = 0; g < items.Count; g++)
                {
                    var group = items.GetGroup(g);
                    if (group.HeaderContent != null)
                        AddCell(group.HeaderContent, "header", depth, list, null);
                    int index = g;
                    for (int i = 0; i < group.Count; i++)
                    {
                        var cell = group[i];
                        int inGroup = i;
                        AddCell(cell, "row", depth, list, () => controller.NotifyRowTapped(index, inGroup, cell));
                    }
                }
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    var cell = items[i];
                    int index = i;
                    AddCell(cell, "row", depth, list, () => controller.NotifyRowTapped(index, cell));
                }
            }
            if (controller.FooterElement != null)
                Walk(controller.FooterElement, depth, list, false);
        }

        static void AddCell(Cell cell, string kind, int depth, List<ScreenItem> list, Action tap)
        {
            var view = (cell as ViewCell)?.View;
            var text = view != null ? GroupText(view) : string.Join("  ", new[] { (cell as TextCell)?.Text, (cell as TextCell)?.Detail }.Where(t => !string.IsNullOrEmpty(t)));
            if (view != null && (!view.IsVisible || view.Opacity <= 0) && text.Length == 0)
                return;
            // A row covered by views that take taps themselves (a grid row of cards) is tapped through those views.
            bool covered = view != null && new Element[] { view }.Concat(((IElementController)view).Descendants()).OfType<View>().Any(v => v.GestureRecognizers.Count > 0);
            list.Add(new ScreenItem(kind, text, depth, cell, cell.IsEnabled && !covered ? tap : null));
            if (view != null)
                Walk(view, depth + 1, list, true);
            foreach (var action in cell.ContextActions)
                list.Add(new ScreenItem("action", action.Text, depth + 1, action, () => ((IMenuItemController)action).Activate()));
        }

        /// <summary>The texts shown inside a row or group, with a check box's state.</summary>
        static string GroupText(Element element)
        {
            var parts = new List<string>();
            void Collect(Element e)
            {
                if (e is VisualElement v && (!v.IsVisible || v.Opacity <= 0))
                    return;
                if (e is Label l)
                    parts.Add(LabelText(l));
                else if (e is Button b)
                    parts.Add(b.Text);
                else if (e is CheckBox c)
                    parts.Add(c.IsChecked ? "[x]" : "[ ]");
                else if (!(e is ListView))
                    foreach (var child in Children(e))
                        Collect(child);
            }
            Collect(element);
            return string.Join("  ", parts.Where(p => !string.IsNullOrWhiteSpace(p)));
        }

        static string LabelText(Label label) => label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text ?? "";

        /// <summary>An image's file (a view without text is named by the first image in it, else by its type).</summary>
        static string ImageName(object source)
        {
            if (source is Element element && !(source is ImageSource))
            {
                var image = element as Image ?? ((IElementController)element).Descendants().OfType<Image>().FirstOrDefault();
                source = (object)image?.Source ?? element.GetType().Name;
            }
            return (source as FileImageSource)?.File ?? (source as UriImageSource)?.Uri?.ToString() ?? source?.ToString() ?? "";
        }
    }
}
