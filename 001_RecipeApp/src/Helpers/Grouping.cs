using System.Collections.ObjectModel;
using System.Linq;

namespace RecipeApp.Helpers
{
    /// <summary>
    /// A list group (e.g. the recipes of one meal-plan day) with the Key its header shows.
    /// </summary>
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public Grouping(IGrouping<K, T> group) : base(group)
        {
            Key = group.Key;
        }
    }
}
