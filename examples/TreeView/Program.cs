// The tree view's one short example: a Forms SfTreeView bound to folders (ItemsSource + ChildPropertyName),
// rendered by 003's TreeViewRenderer on the Android stand-ins. It prints the rows on the screen, then taps an
// expander, a node and a check box, printing the events and the rows after each.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Syncfusion.Android.TreeView;
using Syncfusion.TreeView.Engine;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using SfTreeView = Syncfusion.XForms.TreeView.SfTreeView;

class Folder
{
    public string Name { get; set; }

    public ObservableCollection<Folder> Files { get; } = new ObservableCollection<Folder>();
}

static class Program
{
    static void Main()
    {
        Forms.Init();
        // As on a phone, the views are made and touched on the UI thread.
        Device.InvokeOnMainThreadAsync(Run).GetAwaiter().GetResult();
    }

    static void Run()
    {
        var documents = new Folder { Name = "Documents" };
        documents.Files.Add(new Folder { Name = "Letter.docx" });
        documents.Files.Add(new Folder { Name = "Invoice.pdf" });
        var music = new Folder { Name = "Music" };
        music.Files.Add(new Folder { Name = "Song.mp3" });

        var treeView = new SfTreeView
        {
            ItemsSource = new ObservableCollection<Folder> { documents, music },
            ChildPropertyName = "Files",
            ItemTemplateContextType = Syncfusion.XForms.TreeView.ItemTemplateContextType.Node,
            CheckBoxMode = CheckBoxMode.Recursive,
            ItemTemplate = new DataTemplate(() =>
            {
                var checkBox = new CheckBox();
                checkBox.SetBinding(CheckBox.IsCheckedProperty, "IsChecked", BindingMode.TwoWay);
                var name = new Label();
                name.SetBinding(Label.TextProperty, "Content.Name");
                return new StackLayout { Orientation = StackOrientation.Horizontal, Children = { checkBox, name } };
            })
        };
        treeView.NodeExpanded += (s, e) => Console.WriteLine($"  event: NodeExpanded {Name(e.Node)}");
        treeView.NodeCollapsed += (s, e) => Console.WriteLine($"  event: NodeCollapsed {Name(e.Node)}");
        treeView.SelectionChanged += (s, e) => Console.WriteLine($"  event: SelectionChanged +{string.Join(",", e.AddedItems.Cast<Folder>().Select(f => f.Name))}");
        treeView.NodeChecked += (s, e) => Console.WriteLine($"  event: NodeChecked {Name(e.Node)} = {e.Node.IsChecked}");

        // The phone's part: a renderer for the Forms view, shown in a 360 x 400 px window.
        var activity = new Activity();
        var renderer = Platform.CreateRendererWithContext(treeView, activity);
        Platform.SetRenderer(treeView, renderer);
        activity.SetContentView(renderer.View);
        renderer.View.Measure(Android.Views.View.MeasureSpec.MakeMeasureSpec(360, MeasureSpecMode.Exactly), Android.Views.View.MeasureSpec.MakeMeasureSpec(400, MeasureSpecMode.Exactly));
        renderer.View.Layout(0, 0, 360, 400);
        PrintRows(renderer.View, treeView);

        Console.WriteLine("tap the expander of Documents");
        Tap(renderer.View, Row(renderer.View, "Documents").ExpanderView);
        PrintRows(renderer.View, treeView);

        Console.WriteLine("tap Invoice.pdf");
        Tap(renderer.View, Row(renderer.View, "Invoice.pdf").ContentView);
        PrintRows(renderer.View, treeView);

        // The check box is a Forms CheckBox in the row; a tap on it toggles it.
        Console.WriteLine("tap the check box of Documents");
        var checkBox = Content(Row(renderer.View, "Documents")).Children.OfType<CheckBox>().Single();
        checkBox.IsChecked = !checkBox.IsChecked;
        PrintRows(renderer.View, treeView);
    }

    static string Name(TreeViewNode node) => ((Folder)node.Content).Name;

    /// <summary>The rows on the screen, top to bottom: indentation, expander (+ collapsed, - expanded), check box, name, selection.</summary>
    static void PrintRows(Android.Views.View root, SfTreeView treeView)
    {
        foreach (var row in Rows(root))
        {
            var expander = (TextView)row.ExpanderView;
            string sign = expander.Visibility != ViewStates.Visible ? " " : expander.Text == "\xE705" ? "-" : "+";
            var content = Content(row);
            var isChecked = content.Children.OfType<CheckBox>().Single().IsChecked;
            var isSelected = treeView.SelectedItems.Contains(((TreeViewNode)content.BindingContext).Content);
            Console.WriteLine($"  {new string(' ', row.Left / 10)}{sign} [{(isChecked ? "x" : " ")}] {content.Children.OfType<Label>().Single().Text}{(isSelected ? "  (selected)" : "")}");
        }
    }

    static TreeNodeView[] Rows(Android.Views.View view)
    {
        if (view is TreeViewItem item)
            return item.Visibility == ViewStates.Visible ? new[] { (TreeNodeView)item.GetChildAt(0) } : new TreeNodeView[0];
        var group = view as ViewGroup;
        return group == null ? new TreeNodeView[0] : Enumerable.Range(0, group.ChildCount).SelectMany(i => Rows(group.GetChildAt(i)))
            .OrderBy(row => ((Android.Views.View)row.Parent).Top).ToArray();
    }

    static TreeNodeView Row(Android.Views.View root, string name) =>
        Rows(root).Single(row => Content(row).Children.OfType<Label>().Single().Text == name);

    static StackLayout Content(TreeNodeView row) => (StackLayout)((IVisualElementRenderer)row.ContentView.GetChildAt(0)).Element;

    /// <summary>A finger down and up on the middle of the view.</summary>
    static void Tap(Android.Views.View root, Android.Views.View target)
    {
        var location = new int[2];
        target.GetLocationOnScreen(location);
        float x = location[0] + target.Width / 2, y = location[1] + target.Height / 2;
        long time = Java.Lang.JavaSystem.CurrentTimeMillis();
        root.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x, y, 0));
        root.DispatchTouchEvent(MotionEvent.Obtain(time, time + 50, MotionEventActions.Up, x, y, 0));
    }
}
