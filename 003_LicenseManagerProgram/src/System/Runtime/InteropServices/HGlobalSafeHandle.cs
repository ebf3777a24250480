using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

#region HGlobalSafeHandle
namespace System.Runtime.InteropServices
{
    /// <summary>Safe handle for HGlobal allocated memory</summary>
    public class HGlobalSafeHandle : SafeHandle
    {
        /// <summary>The LocalSize function retrieves the current size of the specified local memory object.</summary>
        /// <param name="hMem">Handle returned either by the LocalAlloc or LocalReAlloc function to the local memory object.</param>
        /// <returns>
        /// If the function succeeds, the return value is the size of the specified local memory object, in bytes.
        /// If the function fails, the return value is zero, indicating that a specified local memory object had the
        /// LMEM_DISCARDED flag set. To get extended error information, call GetLastError.
        /// </returns>
        [DllImport("kernel32", SetLastError = true)]
        private static extern UInt32 LocalSize(IntPtr hMem);

        /// <summary>Provides a <see cref="T:System.IntPtr"/> handle that can be wrapped in an <see cref="HGlobalSafeHandle"/> instance.</summary>
        /// <param name="ptr">A handle to memory allocated with HGlobal that this <see cref="HGlobalSafeHandle"/> instance will manage.</param>
        public HGlobalSafeHandle(IntPtr ptr) : base(ptr, true) { }

        /// <summary>Provides an empty <see cref="HGlobalSafeHandle"/> for derived types. Make sure to assign your handle within the derived class.</summary>
        public HGlobalSafeHandle() : base(IntPtr.Zero, true) { }

        /// <summary>Provides a <see cref="int"/> size that can be wrapped in an <see cref="HGlobalSafeHandle"/> instance by allocating them.</summary>
        /// <param name="size">The size of the array.</param>
        public HGlobalSafeHandle(int size) : base(Marshal.AllocHGlobal(size), true) { }

        /// <summary>Provides a <see cref="byte"/> buffer that can be wrapped in an <see cref="HGlobalSafeHandle"/> instance by allocating and copying them.</summary>
        /// <param name="buffer">The buffer.</param>
        public HGlobalSafeHandle(byte[] buffer) : this(buffer.Length)
        {
            // Copies the whole buffer into the block just allocated. A null buffer throws before
            // any allocation happens.
            Marshal.Copy(buffer, 0, handle, buffer.Length);
        }

        /// <summary>Performs an implicit conversion from a <see cref="IntPtr"/> to a <see cref="HGlobalSafeHandle"/>.</summary>
        public static implicit operator HGlobalSafeHandle(IntPtr ptr)
        {
            // Each conversion creates a new wrapper that owns and will free the pointer.
            // Converting the same pointer twice gives two owners.
            return new HGlobalSafeHandle(ptr);
        }
        /// <summary>Performs an implicit conversion from a <see cref="HGlobalSafeHandle"/> to a <see cref="IntPtr"/>.</summary>
        public static implicit operator IntPtr(HGlobalSafeHandle h)
        {
            // Returns the raw pointer without adding a reference. It stays valid only while this
            // handle has not been released.
            return h.handle;
        }

        /// <summary>Gets or sets the length of the memory allocated for the handle.</summary>
        /// <value>The length of the memory block in bytes.</value>
        public uint Length
        {
            // AllocHGlobal memory comes from LocalAlloc on Windows, which is why LocalSize can
            // report its size. It returns 0 on failure.
            get { return LocalSize(handle); }
            // Reallocation may move the block, so IntPtr values taken earlier no longer point to
            // it.
            set { SetHandle(Marshal.ReAllocHGlobal(handle, new IntPtr(value))); }
        }

        /// <summary>Performs an implicit conversion from <see cref="HGlobalSafeHandle"/> to an array of bytes.</summary>
        public static implicit operator byte[](HGlobalSafeHandle h)
        {
            // The array length follows the size the allocator reports, not the size originally
            // requested. A size of 0 gives an empty array.
            uint sz = h.Length;
            byte[] data = new byte[sz];
            Marshal.Copy(h.handle, data, 0, (int)sz);
            return data;
        }

        /// <summary>
        /// When overridden in a derived class, executes the code required to free the handle.
        /// </summary>
        /// <returns>
        /// true if the handle is released successfully; otherwise, in the event of a catastrophic failure, false. In this case, it generates a releaseHandleFailed MDA Managed Debugging Assistant.
        ///   </returns>
        protected override bool ReleaseHandle()
        {
            Marshal.FreeHGlobal(handle);
            return true;
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the handle value is invalid.
        /// </summary>
        /// <returns>true if the handle value is invalid; otherwise, false.</returns>
        public override bool IsInvalid
        {
            // Zero counts as invalid, so a handle from the parameterless constructor is never
            // freed until a derived class assigns one.
            get { return handle == IntPtr.Zero; }
        }

        public override string ToString()
        {
            string s;
            try
            {
                // Reads characters up to the first null; on Windows, Auto means UTF-16. Any
                // exception yields an empty string.
                s = Marshal.PtrToStringAuto(handle);
            }
            catch
            {
                s = string.Empty;
            }
            return s;
        }
    }
}
#endregion
