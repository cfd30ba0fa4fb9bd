/*
 * Pins down the Extensions helpers that sender and listener rely on: how WriteBuffer and
 * ReadBuffer treat a view's bounds, when GetObjectFromBytes returns null or throws, which
 * exception each Verify guard raises, and that SafeSet tolerates a closed handle.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Threading;

using Extensions;
using Xunit;

namespace DebugViewer.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void WriteBufferClipsToTheViewAndReadBufferReturnsTheWholeView()
        {
            using (MemoryMappedFile map = MemoryMappedFile.CreateNew("ExtensionsTests", 8))
            using (MemoryMappedViewAccessor view = map.CreateViewAccessor(0, 8))
            {
                // Ten bytes into an eight-byte view keep only 1 to 8; the one-byte write then
                // replaces just byte 0, so the read gives 11 followed by the untouched 2 to 8.
                view.WriteBuffer(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
                view.WriteBuffer(new byte[] { 11 });

                Assert.Equal(new byte[] { 11, 2, 3, 4, 5, 6, 7, 8 }, view.ReadBuffer());
            }
        }

        [Fact]
        public void GetObjectFromBytesNeedsABufferAsLongAsTheType()
        {
            // An empty array yields null, while four bytes for an eight-byte long throw.
            Assert.Null(UnmanagedExtensions.GetObjectFromBytes(new byte[0], typeof(long)));
            Assert.Throws<Exception>(() => UnmanagedExtensions.GetObjectFromBytes(new byte[4], typeof(long)));
        }

        [Fact]
        public void VerifyGuardsThrowTheirExceptionTypes()
        {
            // Null passes on null and throws on anything else; NotWhitespace rejects " " with
            // ArgumentNullException rather than ArgumentException.
            Verify.Null<string>(null, "value");
            Assert.Throws<ArgumentNullException>(() => Verify.Null("text", "value"));
            Assert.Throws<ArgumentNullException>(() => Verify.NotNull<string>(null, "value"));
            Assert.Throws<ArgumentNullException>(() => Verify.NotWhitespace(" ", "value"));
            Assert.Throws<ArgumentException>(() => Verify.True(false, "value", "must be true"));
            Assert.Throws<ArgumentException>(() => Verify.False(true, "value", "must be false"));
        }

        [Fact]
        public void SafeSetOnAClosedHandleDoesNothing()
        {
            var handle = new EventWaitHandle(false, EventResetMode.AutoReset);
            handle.Close();

            // The test passes as long as this call raises no exception.
            handle.SafeSet();
        }
    }
}
