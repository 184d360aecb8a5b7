using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Syncfusion.Android.TreeView;
using Syncfusion.TreeView.Engine;
using Syncfusion.XForms.Android.TreeView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using NativeTreeView = Syncfusion.Android.TreeView.SfTreeView;
using SfTreeView = Syncfusion.XForms.TreeView.SfTreeView;

namespace RecipeApp.Tests.TreeViewAndroid
{
    /// <summary>
    /// A Forms SfTreeView given its renderer by the platform and shown in a window of the given size in pixels
    /// (the stand-in's density is 1, so a 40 high row is 40 px).
    /// </summary>
    sealed class TreeViewScreen
    {
        static TreeViewScreen()
        {
            Forms.Init();
        }

        public TreeViewScreen(SfTreeView treeView, int width = 360, int height = 400)
        {
            var activity = new Activity();
            Renderer = Platform.CreateRendererWithContext(treeView, activity);
            Platform.SetRenderer(treeView, Renderer);
            activity.SetContentView(Renderer.View);
            Renderer.View.Measure(Android.Views.View.MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.Exactly), Android.Views.View.MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly));
            Renderer.View.Layout(0, 0, width, height);
        }

        /// <summary>Runs a test's work on the UI thread, as a phone runs it.</summary>
        public static void OnUiThread(Action work)
        {
            Forms.Init();
            Device.InvokeOnMainThreadAsync(work).GetAwaiter().GetResult();
        }

        public static TreeViewNode Node(string content, params TreeViewNode[] children)
        {
            var node = new TreeViewNode { Content = content };
            foreach (var child in children)
                node.ChildNodes.Add(child);
            return node;
        }

        public IVisualElementRenderer Renderer { get; }

        public NativeTreeView Native => ((TreeViewRenderer)Renderer).Control;

        /// <summary>The rows shown, top to bottom.</summary>
        public List<TreeViewItemInfoBase> Rows
        {
            get
            {
                var container = Native.TreeNodeContainer;
                return Enumerable.Range(0, container.ChildCount).Select(i => (TreeViewItem)container.GetChildAt(i))
                    .Where(item => item.Visibility == ViewStates.Visible).OrderBy(item => item.Top)
                    .Select(item => item.TreeViewItemInfo).ToList();
            }
        }

        public string[] Names => Rows.Select(row => row.Node.Content.ToString()).ToArray();

        public TreeViewItemInfoBase Row(string name) => Rows.Single(row => row.Node.Content.ToString() == name);

        public void TapExpander(string name) => Tap(Row(name).TreeNodeView.ExpanderView);

        /// <summary>A tap on the node's content; held for 500 ms or more it is a long press.</summary>
        public void TapNode(string name, long pressMilliseconds = 50) => Tap(Row(name).TreeNodeView.ContentView, pressMilliseconds);

        /// <summary>A finger down and up on the middle of the view, sent to the window's content.</summary>
        void Tap(Android.Views.View target, long pressMilliseconds = 50)
        {
            var location = new int[2];
            target.GetLocationOnScreen(location);
            float x = location[0] + target.Width / 2, y = location[1] + target.Height / 2;
            long time = Java.Lang.JavaSystem.CurrentTimeMillis();
            Renderer.View.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x, y, 0));
            Renderer.View.DispatchTouchEvent(MotionEvent.Obtain(time, time + pressMilliseconds, MotionEventActions.Up, x, y, 0));
        }
    }
}
