/*
 * Picks the tab of each captured text and raises RenderMessage with it. A text that begins with a
 * tab number in square brackets, counted from 1 as the user sees it, goes to that tab without the
 * tag: "[3]Connected" gives tab 2 and "Connected". Any other text, "[0]" and "[x]" included, goes
 * whole to the first tab. Line breaks at the end are dropped, since each message is one line.
 */
using System;
using System.Text.RegularExpressions;

namespace DebugViewer.Engine
{
    public class MessageProcessor
    {
        private static readonly Regex TabTag = new Regex(@"^\[(\d+)\]", RegexOptions.Compiled);

        public event Action<int, string> RenderMessage;

        public void ProcessMessage(string text)
        {
            string message = text.TrimEnd('\r', '\n');
            int ntab = 0;

            Match match = TabTag.Match(message);
            if (match.Success && int.TryParse(match.Groups[1].Value, out int number) && number > 0)
            {
                ntab = number - 1;
                message = message.Substring(match.Length);
            }

            RenderMessage?.Invoke(ntab, message);
        }
    }
}
