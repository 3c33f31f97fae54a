using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    /// <summary>
    /// Shared wrapper for the device information API. Disposing it affects every holder of the instance.
    /// </summary>
    public unsafe class DeviceInformation : DeviceInformationBase
    {
        private static DeviceInformation deviceInformation;

        private DeviceInformation() : base(Module1.CreateDeviceInformationApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (deviceInformation == this)
            {
                deviceInformation = null;
            }
        }

        /// <summary>
        /// Lazy creation with no lock. Concurrent first calls may each create an instance.
        /// </summary>
        public static DeviceInformation getInstance()
        {
            if (deviceInformation == null)
            {
                deviceInformation = new DeviceInformation();
            }
            return deviceInformation;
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
