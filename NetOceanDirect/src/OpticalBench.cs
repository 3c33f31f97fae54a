/*
 * Keeps one shared OpticalBench object over the pointer from Module1.CreateOpticalBenchApi.
 * getInstance builds it on first use and reuses it. Disposing clears bench before OpticalBenchBase
 * deletes the native pointer, so a later getInstance creates a new object.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class OpticalBench : OpticalBenchBase
    {
        private static OpticalBench bench;

        private OpticalBench() : base(Module1.CreateOpticalBenchApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (bench == this)
            {
                bench = null;
            }
        }

        public static OpticalBench getInstance()
        {
            if (bench == null)
            {
                bench = new OpticalBench();
            }
            return bench;
        }

        /// <summary>
        /// The try/finally makes the base release run even if Dispose1 throws. On the non-disposing
        /// path bench still points at this object.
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
