/*
 * Captures what programs on the machine write with OutputDebugString. It speaks Windows'
 * debug-output protocol: it signals DBWIN_BUFFER_READY, waits for DBWIN_DATA_READY, reads the
 * process id and the ANSI text from the shared memory DBWIN_BUFFER and hands the text to
 * messageProcessor, over and over on a background thread until it is disposed.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Threading;

using Extensions;

namespace DebugViewer.Engine
{
    public class OutputDebugStringListener : IDisposable
    {
        private const int BufferSize = 4096;

        public MessageProcessor messageProcessor = new MessageProcessor();

        private EventWaitHandle bufferReady;

        private EventWaitHandle dataReady;

        private MemoryMappedFile buffer;

        private MemoryMappedViewAccessor view;

        private Thread thread;

        private volatile bool isRunning;

        /// <summary>
        /// The layout of DBWIN_BUFFER: the writer's process id, then its text ending in a NUL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct DebugBuffer
        {
            public int ProcessId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = BufferSize - sizeof(int))]
            public string Message;
        }

        public void Start()
        {
            bufferReady = new EventWaitHandle(false, EventResetMode.AutoReset, "DBWIN_BUFFER_READY");
            dataReady = new EventWaitHandle(false, EventResetMode.AutoReset, "DBWIN_DATA_READY");
            buffer = MemoryMappedFile.CreateOrOpen("DBWIN_BUFFER", BufferSize);
            view = buffer.CreateViewAccessor(0, BufferSize);

            isRunning = true;
            thread = new Thread(Listen) { IsBackground = true };
            thread.Start();
        }

        private void Listen()
        {
            while (isRunning)
            {
                bufferReady.SafeSet();
                dataReady.WaitOne();
                if (!isRunning)
                {
                    break;
                }

                var data = (DebugBuffer)UnmanagedExtensions.GetObjectFromBytes(view.ReadBuffer(), typeof(DebugBuffer));
                messageProcessor.ProcessMessage(data.Message);
            }
        }

        public void Dispose()
        {
            isRunning = false;
            dataReady.SafeSet();
            thread?.Join();

            bufferReady?.Dispose();
            dataReady?.Dispose();
            view?.Dispose();
            buffer?.Dispose();
        }
    }
}
