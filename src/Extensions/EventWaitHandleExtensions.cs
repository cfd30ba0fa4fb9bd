/*
 * Signals an event only while its handle is open and valid. Null, closed or invalid handles are
 * skipped silently instead of throwing.
 */
using System.Threading;

namespace Extensions
{
    internal static class EventWaitHandleExtensions
    {
        public static void SafeSet(this EventWaitHandle waitHandle)
        {
            if (waitHandle == null ||
                waitHandle.SafeWaitHandle == null ||
                waitHandle.SafeWaitHandle.IsClosed ||
                waitHandle.SafeWaitHandle.IsInvalid)
            {
                return;
            }

            waitHandle.Set();
        }
    }
}
