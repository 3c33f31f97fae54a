/*
 * Keeps one shared DataBuffer object built on the pointer from Module1.CreateDataBufferApi.
 * getInstance makes it on first use and reuses it. A disposing Dispose clears dbuffer and then
 * lets DataBufferBase delete the native pointer, so a later getInstance gets a new object.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class DataBuffer : DataBufferBase
    {
        private static DataBuffer dbuffer;

        private DataBuffer() : base(Module1.CreateDataBufferApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (dbuffer == this)
            {
                dbuffer = null;
            }
        }

        public static DataBuffer getInstance()
        {
            if (dbuffer == null)
            {
                dbuffer = new DataBuffer();
            }
            return dbuffer;
        }

        /// <summary>
        /// The finally guarantees the base release even if Dispose1 throws. The non-disposing
        /// branch releases the pointer but keeps dbuffer pointing at this object.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Dispose1();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }
}
