/*
 * One line of a tab. IsSelected is bound two-way to the list's item container, so Copy and Delete
 * can read which lines the user has selected.
 */
namespace DebugViewer
{
    public class Item
    {
        public Item(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public bool IsSelected { get; set; }

        public int Index { get; set; }
    }
}
