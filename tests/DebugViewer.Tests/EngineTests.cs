/*
 * Checks tab routing end to end: a listener is started, two texts go through the shared debug
 * buffer, and the rendered results come back through a blocking queue. A second test calls
 * MessageProcessor directly with tags that give no valid tab.
 */
using System;
using System.Collections.Concurrent;

using DebugViewer.Engine;
using Stubs;
using Xunit;

namespace DebugViewer.Tests
{
    public class EngineTests
    {
        [Fact]
        public void CapturedTextsReachTheirTabs()
        {
            // RenderMessage is raised on the listener's background thread, so a blocking queue
            // lets TryTake wait up to ten seconds for each result.
            var rendered = new BlockingCollection<string>();
            var listener = new OutputDebugStringListener();
            listener.messageProcessor.RenderMessage += (ntab, message) => rendered.Add(ntab + ":" + message);
            listener.Start();

            // Send waits for DBWIN_BUFFER_READY, which the listener sets only before each read, so
            // the second text cannot overwrite the first: "[2]" gives tab 1, and the trailing CR
            // LF is dropped.
            OutputDebugString.Send("[2]Connected");
            OutputDebugString.Send("plain text\r\n");

            Assert.True(rendered.TryTake(out string first, TimeSpan.FromSeconds(10)));
            Assert.True(rendered.TryTake(out string second, TimeSpan.FromSeconds(10)));
            listener.Dispose();
            Assert.Equal("1:Connected", first);
            Assert.Equal("0:plain text", second);
        }

        [Fact]
        public void TextsWithoutAValidTabNumberGoWholeToTheFirstTab()
        {
            var processor = new MessageProcessor();
            string rendered = null;
            processor.RenderMessage += (ntab, message) => rendered = ntab + ":" + message;

            processor.ProcessMessage("[0]zero");
            Assert.Equal("0:[0]zero", rendered);
            processor.ProcessMessage("[x]letter");
            Assert.Equal("0:[x]letter", rendered);
        }
    }
}
