using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    /// <summary>
    /// Shared wrapper for the IPv4 address API. Disposing it affects every holder of the instance.
    /// </summary>
    public unsafe class Ipv4Address : Ipv4AddressBase
    {
        private static Ipv4Address ipv4Address;

        private Ipv4Address() : base(Module1.CreateIpv4AddressApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (ipv4Address == this)
            {
                ipv4Address = null;
            }
        }

        /// <summary>
        /// Lazy creation with no lock. Concurrent first calls may each create an instance.
        /// </summary>
        public static Ipv4Address getInstance()
        {
            if (ipv4Address == null)
            {
                ipv4Address = new Ipv4Address();
            }
            return ipv4Address;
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
