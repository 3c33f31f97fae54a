/*
 * Keeps one shared LedActivity object over the pointer from Module1.CreateLedActivityApi.
 * getInstance creates it on first request and reuses it after that. A disposing Dispose clears
 * ledSource and then has LedActivityBase delete the native pointer, so the next getInstance builds
 * a fresh one.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class LedActivity : LedActivityBase
    {
        private static LedActivity ledSource;

        private LedActivity() : base(Module1.CreateLedActivityApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (ledSource == this)
            {
                ledSource = null;
            }
        }

        public static LedActivity getInstance()
        {
            if (ledSource == null)
            {
                ledSource = new LedActivity();
            }
            return ledSource;
        }

        /// <summary>
        /// The finally keeps the base release from being skipped if Dispose1 throws. On the false
        /// path ledSource still refers to this object.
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
