/*
 * Keeps one shared BackToBack object whose native pointer comes from Module1.CreateBackToBackApi.
 * getInstance builds it on first use and reuses it after that. Disposing it clears the static slot
 * and then frees the pointer in BackToBackBase, so the next getInstance starts with a fresh native
 * interface.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class BackToBack : BackToBackBase
    {
        private static BackToBack backToBack;

        private BackToBack() : base(Module1.CreateBackToBackApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (backToBack == this)
            {
                backToBack = null;
            }
        }

        public static BackToBack getInstance()
        {
            if (backToBack == null)
            {
                backToBack = new BackToBack();
            }
            return backToBack;
        }

        /// <summary>
        /// The finally makes the base release run even if Dispose1 throws. On the false path the
        /// static slot is left unchanged.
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
