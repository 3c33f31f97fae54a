using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    /// <summary>
    /// Shared wrapper for the device alias API. Disposing it affects every holder of the instance.
    /// </summary>
    public unsafe class DeviceAlias : DeviceAliasBase
    {
        private static DeviceAlias deviceAlias;

        private DeviceAlias() : base(Module1.CreateDeviceAliasApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (deviceAlias == this)
            {
                deviceAlias = null;
            }
        }

        /// <summary>
        /// Lazy creation with no lock. Concurrent first calls may each create an instance.
        /// </summary>
        public static DeviceAlias getInstance()
        {
            if (deviceAlias == null)
            {
                deviceAlias = new DeviceAlias();
            }
            return deviceAlias;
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
