/*
 * The font of the tabs' lines, made from a Windows Forms font. MyFontFamily and MyFontSize are
 * bound by the list, and all three are read back to fill the font dialog.
 */
using System.Windows.Media;

namespace DebugViewer
{
    public class MyFontClass
    {
        public MyFontClass(System.Drawing.Font font)
        {
            MyFontFamily = new FontFamily(font.FontFamily.Name);
            MyFontSize = font.Size;
            MyFontStyle = font.Style;
        }

        public FontFamily MyFontFamily { get; private set; }

        public double MyFontSize { get; private set; }

        public System.Drawing.FontStyle MyFontStyle { get; private set; }
    }
}
