/*
 * Keeps one shared RawBus object whose native pointer comes from Module1.CreateRawBusApi.
 * getInstance creates it on demand and returns it on each later call. Disposing clears rusb and
 * then lets RawBusBase delete the pointer, so the next getInstance builds a fresh one.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class RawBus : RawBusBase
    {
        private static RawBus rusb;

        private RawBus() : base(Module1.CreateRawBusApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (rusb == this)
            {
                rusb = null;
            }
        }
        public static RawBus getInstance()
        {
            if (rusb == null)
            {
                rusb = new RawBus();
            }
            return rusb;
        }

        /// <summary>
        /// The finally ensures the pointer is freed even if Dispose1 throws. With disposing false,
        /// rusb is left set.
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
