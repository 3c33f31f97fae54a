/*
 * Keeps one shared ContinuousStrobe object whose native pointer comes from
 * Module1.CreateContinuousStrobeApi. getInstance creates it once and returns it on each later
 * call. Disposing clears cntStrb first and then lets ContinuousStrobeBase delete the pointer, so
 * the next getInstance starts with a fresh native interface.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class ContinuousStrobe : ContinuousStrobeBase
    {
        private static ContinuousStrobe cntStrb;

        private ContinuousStrobe() : base(Module1.CreateContinuousStrobeApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (cntStrb == this)
            {
                cntStrb = null;
            }
        }

        public static ContinuousStrobe getInstance()
        {
            if (cntStrb == null)
            {
                cntStrb = new ContinuousStrobe();
            }
            
            return cntStrb;
        }

        /// <summary>
        /// The finally keeps the native release from being skipped if Dispose1 throws. With
        /// disposing false, only the base release runs and cntStrb still points here.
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
