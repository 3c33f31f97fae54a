/*
 * Keeps one shared ThermoElectric object over the pointer from Module1.CreateThermoElectricApi.
 * getInstance creates it on first request and reuses it. A disposing Dispose clears tec and then
 * lets ThermoElectricBase delete the native pointer, so a later getInstance builds a fresh one.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class ThermoElectric : ThermoElectricBase
    {
        private static ThermoElectric tec;

        private ThermoElectric() : base(Module1.CreateThermoElectricApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (tec == this)
            {
                tec = null;
            }
        }

        public static ThermoElectric getInstance()
        {
            if (tec == null)
            {
                tec = new ThermoElectric();
            }
            return tec;
        }

        /// <summary>
        /// The finally guarantees the base release even if Dispose1 throws. When disposing is
        /// false, tec is left pointing at this object.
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
