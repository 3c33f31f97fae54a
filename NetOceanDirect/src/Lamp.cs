/*
 * Keeps one shared Lamp object whose native pointer comes from Module1.CreateLampApi. getInstance
 * builds it lazily and returns it on each later call. Disposing clears the lamp slot before
 * LampBase deletes the pointer, so a later getInstance creates a new object.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class Lamp : LampBase
    {
        private static Lamp lamp;

        private Lamp() : base(Module1.CreateLampApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (lamp == this)
            {
                lamp = null;
            }
        }

        public static Lamp getInstance()
        {
            if (lamp == null)
            {
                lamp = new Lamp();
            }
            return lamp;
        }

        /// <summary>
        /// The finally means the pointer is still freed if Dispose1 throws. The non-disposing
        /// branch skips clearing lamp.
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
