/*
 * Keeps one shared LightSource object built on the pointer from Module1.CreateLightSourceApi.
 * getInstance makes it on first use and reuses it. Disposing clears lsource and then lets
 * LightSourceBase delete the pointer, so a later getInstance starts with a new native interface.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class LightSource : LightSourceBase
    {
        private static LightSource lsource;

        private LightSource() : base(Module1.CreateLightSourceApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (lsource == this)
            {
                lsource = null;
            }
        }

        public static LightSource getInstance()
        {
            if (lsource == null)
            {
                lsource = new LightSource();
            }
            return lsource;
        }

        /// <summary>
        /// try/finally makes sure the base frees the pointer even if Dispose1 throws. When
        /// disposing is false, lsource is left set.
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
