/*
 * Reads an accessor's whole view into a new byte array, or writes a byte array into the view
 * starting at offset 0.
 */
using System;
using System.IO;

namespace Extensions
{
    internal static class UnmanagedMemoryAccessorExtensions
    {
        public static byte[] ReadBuffer(this UnmanagedMemoryAccessor memoryAccessor)
        {
            Verify.NotNull(memoryAccessor, "memoryAccessor");

            // The array spans the full Capacity, so every read copies the entire view.
            byte[] output = new byte[memoryAccessor.Capacity];
            memoryAccessor.ReadArray(0, output, 0, output.Length);
            return output;
        }

        public static void WriteBuffer(this UnmanagedMemoryAccessor memoryAccessor, byte[] buffer)
        {
            Verify.NotNull(memoryAccessor, "memoryAccessor");
            Verify.NotNull(buffer, "buffer");

            // The write is clipped to Capacity. A 10-byte buffer on an 8-byte view writes bytes
            // 0–7, and a shorter buffer leaves the rest of the view unchanged.
            memoryAccessor.WriteArray(0, buffer, 0, Math.Min(buffer.Length, (int)memoryAccessor.Capacity));
        }
    }
}
