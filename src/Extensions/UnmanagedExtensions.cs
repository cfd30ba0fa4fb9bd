/*
 * Turns a byte array into a managed object of a marshalable type. It copies the bytes into
 * temporary unmanaged memory and has the marshaler build the object from that copy.
 */
using System;
using System.Runtime.InteropServices;

namespace Extensions
{
    public static class UnmanagedExtensions
    {
        public static Object GetObjectFromBytes(byte[] buffer, Type objType)
        {
            Object managedObj = null;

            // Null or empty input returns null without allocating anything.
            if (buffer != null && buffer.Length > 0)
            {
                IntPtr unmanagedBuf = IntPtr.Zero;
                try
                {
                    // size is the unmanaged layout size of objType, which can differ from its
                    // managed size.
                    int size = Marshal.SizeOf(objType);
                    if (size > 0)
                    {
                        // Only the first size bytes are used. For example, a 16-byte buffer for an
                        // 8-byte struct reads bytes 0–7 and ignores the rest.
                        if (buffer.Length < size)
                        {
                            throw new Exception(string.Format("Buffer smaller than needed for creation of object of type {0}", objType));
                        }

                        unmanagedBuf = Marshal.AllocHGlobal(size);
                        if (unmanagedBuf != IntPtr.Zero)
                        {
                            Marshal.Copy(buffer, 0, unmanagedBuf, size);
                            managedObj = Marshal.PtrToStructure(unmanagedBuf, objType);
                        }
                        else
                        {
                            throw new Exception(string.Format("Couldn't allocate memory to create object of type {0}", objType));
                        }
                    }
                }
                finally
                {
                    // The finally block frees the temporary memory on every path, including when
                    // the copy or the marshaling throws.
                    if (unmanagedBuf != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(unmanagedBuf);
                    }
                }
            }

            return managedObj;
        }
    }
}
