using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    /// <summary>
    /// Shared wrapper for the network configuration API. Disposing it affects every holder of the instance.
    /// </summary>
    public unsafe class NetworkConfiguration : NetworkConfigurationBase
    {
        private static NetworkConfiguration networkConfiguration;

        private NetworkConfiguration() : base(Module1.CreateNetworkConfigurationApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (networkConfiguration == this)
            {
                networkConfiguration = null;
            }
        }

        /// <summary>
        /// Lazy creation with no lock. Concurrent first calls may each create an instance.
        /// </summary>
        public static NetworkConfiguration getInstance()
        {
            if (networkConfiguration == null)
            {
                networkConfiguration = new NetworkConfiguration();
            }
            return networkConfiguration;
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
