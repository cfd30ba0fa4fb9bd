/*
 * Stand-in for the Windows OutputDebugString call of a program being debugged. On Windows every
 * program's OutputDebugString writes to DBWIN_BUFFER and signals the listener; here nothing does,
 * and Mono keeps named events and maps within one process, so the tests send their texts with it.
 */
using System;
using System.Diagnostics;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Threading;

using Extensions;

namespace Stubs
{
    internal static class OutputDebugString
    {
        public static void Send(string text)
        {
            using (EventWaitHandle bufferReady = EventWaitHandle.OpenExisting("DBWIN_BUFFER_READY"))
            using (EventWaitHandle dataReady = EventWaitHandle.OpenExisting("DBWIN_DATA_READY"))
            using (MemoryMappedFile buffer = MemoryMappedFile.OpenExisting("DBWIN_BUFFER"))
            using (MemoryMappedViewAccessor view = buffer.CreateViewAccessor())
            {
                if (!bufferReady.WaitOne(TimeSpan.FromSeconds(10)))
                {
                    throw new TimeoutException("DBWIN_BUFFER_READY was not signaled.");
                }

                byte[] message = Encoding.Default.GetBytes(text + "\0");
                byte[] data = new byte[sizeof(int) + message.Length];
                BitConverter.GetBytes(Process.GetCurrentProcess().Id).CopyTo(data, 0);
                message.CopyTo(data, sizeof(int));

                view.WriteBuffer(data);
                dataReady.Set();
            }
        }
    }
}
