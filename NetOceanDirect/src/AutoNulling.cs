using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    /// <summary>
    /// Shared wrapper for the auto nulling API. Disposing it affects every holder of the instance.
    /// </summary>
    public unsafe class AutoNulling : AutoNullingBase
    {
        private static AutoNulling autoNulling;

        private AutoNulling() : base(Module1.CreateAutoNullingApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (autoNulling == this)
            {
                autoNulling = null;
            }
        }

        /// <summary>
        /// Lazy creation with no lock. Concurrent first calls may each create an instance.
        /// </summary>
        public static AutoNulling getInstance()
        {
            if (autoNulling == null)
            {
                autoNulling = new AutoNulling();
            }
            return autoNulling;
        }

        /// <summary>
        /// The finally block ensures the base release runs even when this class's own cleanup
        /// throws.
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
