/*
 * A tab whose lines are kept in an observable collection. The tab's Content is set to Items, so
 * the list in the TabControl's ContentTemplate binds to it and follows each change.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace DebugViewer
{
    public class MyTabItem : TabItem
    {
        public ObservableCollection<Item> Items { get; } = new ObservableCollection<Item>();
    }
}
