/*
 * Keeps one shared SingleStrobe object built on the pointer from Module1.CreateSingleStrobeApi.
 * getInstance creates it lazily and reuses it. A disposing Dispose clears singleStrb and then has
 * SingleStrobeBase delete the native pointer, so a later getInstance starts with a new native
 * interface.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class SingleStrobe : SingleStrobeBase
    {
        private static SingleStrobe singleStrb;

        private SingleStrobe() : base(Module1.CreateSingleStrobeApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (singleStrb == this)
            {
                singleStrb = null;
            }
        }

        public static SingleStrobe getInstance()
        {
            if (singleStrb == null)
            {
                singleStrb = new SingleStrobe();
            }
            return singleStrb;
        }

        /// <summary>
        /// try/finally keeps the base release from being skipped if clearing the slot throws. The
        /// false branch leaves singleStrb referring to this object.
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
