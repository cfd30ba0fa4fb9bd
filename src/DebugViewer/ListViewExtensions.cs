/*
 * Attached properties for a ListView whose items come from a collection that raises change
 * notifications. ScrollToEnd scrolls to the last item once when set to true. AutoScrollToEnd
 * subscribes a handler to the source collection that moves the current item and scrolls to it
 * after each change. It keeps that handler in a private attached property so that setting false
 * can unsubscribe the same delegate.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace DebugViewer
{
    /// <summary>
    /// ListView parameterization for autoscroll.
    /// Based on https://stackoverflow.com/a/1662642 with a few tweaks.
    /// </summary>
    public static class ListViewExtensions
    {
        public static readonly DependencyProperty ScrollToEndProperty =
            DependencyProperty.RegisterAttached("ScrollToEnd",
                typeof(bool),
                typeof(ListViewExtensions),
                new UIPropertyMetadata(false, OnScrollToEndChanged));

        public static bool GetScrollToEnd(DependencyObject obj)
        {
            return (bool)obj.GetValue(ScrollToEndProperty);
        }

        public static void SetScrollToEnd(DependencyObject obj, bool value)
        {
            obj.SetValue(ScrollToEndProperty, value);
        }

        private static void OnScrollToEndChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var value = (bool)e.NewValue;
            // Only ListViews are handled, and only a change to true with at least one item acts;
            // setting false does nothing.
            if (!(d is ListView listView)) return;

            ItemCollection items = listView.Items;
            if (items == null) return;

            //Ensure the source collection is an observable collection, otherwise this can't work
            if (!(items.SourceCollection is INotifyCollectionChanged)) return;

            if (value && items.Count > 0)
            {
                // Moving the current item first makes CurrentItem the last item, which is then
                // scrolled into view.
                items.MoveCurrentToLast();
                listView.ScrollIntoView(listView.Items.CurrentItem);
            }
        }

        public static readonly DependencyProperty AutoScrollToEndProperty =
            DependencyProperty.RegisterAttached("AutoScrollToEnd",
                typeof(bool),
                typeof(ListViewExtensions),
                new UIPropertyMetadata(false, OnAutoScrollToEndChanged));

        //This is used to hook or unhook from the source collection's changed event
        private static readonly DependencyProperty AutoScrollToEndHandlerProperty =
            DependencyProperty.RegisterAttached("AutoScrollToEndHandler",
                typeof(NotifyCollectionChangedEventHandler),
                typeof(ListViewExtensions));

        public static bool GetAutoScrollToEnd(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoScrollToEndProperty);
        }

        public static void SetAutoScrollToEnd(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoScrollToEndProperty, value);
        }

        private static void OnAutoScrollToEndChanged(DependencyObject s, DependencyPropertyChangedEventArgs e) 
        {
            var hook = (bool)e.NewValue;
            if (!(s is ListView lv)) return;
   
            ItemCollection ic = lv.Items;
            if (ic == null) return;
            // Without a notifying source there is no event to hook, so the property has no effect.
            if (!(ic.SourceCollection is INotifyCollectionChanged incc)) return;

            NotifyCollectionChangedEventHandler action = delegate(object s1, NotifyCollectionChangedEventArgs e1)
            {
                object item = null;
                // Replace and any other action leave item null, so nothing scrolls.
                switch (e1.Action) {
                    case NotifyCollectionChangedAction.Add:
                    case NotifyCollectionChangedAction.Move:
                        // Targets the last of the added or moved items, so a batch add lands on
                        // its final entry.
                        item = e1.NewItems[e1.NewItems.Count - 1];
                        break;
                    // Example: removing index 3 from five items leaves four, and ic[2] is chosen.
                    // Removing index 0 falls back to ic[0] if any items remain.
                    case NotifyCollectionChangedAction.Remove:
                        //Previous item, or first if there is none
                        if (e1.OldStartingIndex > 0 && ic.Count > e1.OldStartingIndex - 1)
                            item = ic[e1.OldStartingIndex - 1];
                        else if (ic.Count > 0)
                            item = ic[0];
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        //Since we can't tell how, just scroll to first one.
                        if (ic.Count > 0)
                            item = ic[0];
                        break;
                }

                // A removal or reset that empties the list leaves item null, so nothing is moved
                // or scrolled.
                if (item != null)
                {
                    ic.MoveCurrentTo(item);
                    lv.ScrollIntoView(item);
                }
            };

            if (hook)
            {
                // Hooking also jumps to the current last item right away, before any change
                // arrives.
                if (ic.Count > 0)
                {
                    ic.MoveCurrentToLast();
                    lv.ScrollIntoView(lv.Items.CurrentItem);
                }

                incc.CollectionChanged += action;

                // Each call creates a new closure, so the exact instance is stored on the ListView
                // for unsubscribing later.
                lv.SetValue(AutoScrollToEndHandlerProperty, action);
            }
            else
            {
                // If no handler was ever stored, h is null and removing it leaves the event
                // unchanged.
                var h = (NotifyCollectionChangedEventHandler)lv.GetValue(AutoScrollToEndHandlerProperty);
                incc.CollectionChanged -= h;
            }
        }
    }
}
