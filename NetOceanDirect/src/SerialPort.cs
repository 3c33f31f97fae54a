using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    /// <summary>
    /// Shared wrapper for the serial port API. Disposing it affects every holder of the instance.
    /// </summary>
    public unsafe class SerialPort : SerialPortBase
    {
        private static SerialPort serialPort;

        private SerialPort() : base(Module1.CreateSerialPortApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (serialPort == this)
            {
                serialPort = null;
            }
        }

        /// <summary>
        /// Lazy creation with no lock. Concurrent first calls may each create an instance.
        /// </summary>
        public static SerialPort getInstance()
        {
            if (serialPort == null)
            {
                serialPort = new SerialPort();
            }
            return serialPort;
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
