// Stand-in for DLToolkit's FlowListView: a ListView that shows FlowItemsSource in rows of FlowColumnCount cells
// made from FlowColumnTemplate; tapping a cell raises FlowItemTapped with that cell's item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowItemsSourceProperty = BindableProperty.Create(nameof(FlowItemsSource), typeof(IList), typeof(FlowListView), null, propertyChanged: (b, o, n) => ((FlowListView)b).BuildRows());
        public static readonly BindableProperty FlowColumnCountProperty = BindableProperty.Create(nameof(FlowColumnCount), typeof(int?), typeof(FlowListView), null, propertyChanged: (b, o, n) => ((FlowListView)b).BuildRows());
        public static readonly BindableProperty FlowColumnMinWidthProperty = BindableProperty.Create(nameof(FlowColumnMinWidth), typeof(double), typeof(FlowListView), 0d);
        public static readonly BindableProperty FlowColumnTemplateProperty = BindableProperty.Create(nameof(FlowColumnTemplate), typeof(DataTemplate), typeof(FlowListView), null, propertyChanged: (b, o, n) => ((FlowListView)b).BuildRows());

        public event EventHandler<ItemTappedEventArgs> FlowItemTapped;

        /// <summary>Nothing to set up here; kept because the app calls it at start.</summary>
        public static void Init()
        {
        }

        public FlowListView()
        {
            ItemTemplate = new DataTemplate(() => new FlowRowCell(this));
        }

        public IList FlowItemsSource
        {
            get { return (IList)GetValue(FlowItemsSourceProperty); }
            set { SetValue(FlowItemsSourceProperty, value); }
        }

        public int? FlowColumnCount
        {
            get { return (int?)GetValue(FlowColumnCountProperty); }
            set { SetValue(FlowColumnCountProperty, value); }
        }

        public double FlowColumnMinWidth
        {
            get { return (double)GetValue(FlowColumnMinWidthProperty); }
            set { SetValue(FlowColumnMinWidthProperty, value); }
        }

        public DataTemplate FlowColumnTemplate
        {
            get { return (DataTemplate)GetValue(FlowColumnTemplateProperty); }
            set { SetValue(FlowColumnTemplateProperty, value); }
        }

        int Columns => FlowColumnCount ?? 1;

        /// <summary>Taps the cell of this item, as a finger on it would.</summary>
        public void TapFlowItem(object item)
        {
            FlowItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item, FlowItemsSource.IndexOf(item)));
        }

        /// <summary>
        /// Rows are rebuilt only when FlowItemsSource, FlowColumnCount or FlowColumnTemplate is
        /// replaced. Adding to or removing from the same collection leaves the rows as they were
        /// here, unlike the library's FlowListView, which follows an observable collection's
        /// changes.
        /// </summary>
        void BuildRows()
        {
            var items = FlowItemsSource?.Cast<object>().ToList();
            if (items == null)
            {
                ItemsSource = null;
                return;
            }
            var rows = new List<List<object>>();
            for (int i = 0; i < items.Count; i += Columns)
                rows.Add(items.Skip(i).Take(Columns).ToList());
            ItemsSource = rows;
        }

        class FlowRowCell : ViewCell
        {
            readonly FlowListView list;

            public FlowRowCell(FlowListView list)
            {
                this.list = list;
            }

            protected override void OnBindingContextChanged()
            {
                base.OnBindingContextChanged();
                var grid = new Grid { ColumnSpacing = 0 };
                for (int i = 0; i < list.Columns; i++)
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var row = BindingContext as IList;
                for (int i = 0; row != null && list.FlowColumnTemplate != null && i < row.Count; i++)
                {
                    var item = row[i];
                    var cell = (View)list.FlowColumnTemplate.CreateContent();
                    cell.BindingContext = item;
                    cell.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => list.TapFlowItem(item)) });
                    grid.Children.Add(cell, i, 0);
                }
                View = grid;
            }
        }
    }
}
