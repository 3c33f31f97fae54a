/*
 * Keeps one shared IrradCalibrate object built on the pointer from Module1.CreateIrradCalibrApi.
 * getInstance creates it on first use and reuses it. A disposing Dispose clears irrad and then
 * lets IrradianceBase delete the native pointer, so the next getInstance starts fresh.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class IrradCalibrate : IrradianceBase
    {
        private static IrradCalibrate irrad;

        private IrradCalibrate() : base(Module1.CreateIrradCalibrApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (irrad == this)
            {
                irrad = null;
            }
        }

        public static IrradCalibrate getInstance()
        {
            if (irrad == null)
            {
                irrad = new IrradCalibrate();
            }
            return irrad;
        }


        /// <summary>
        /// try/finally ensures the base release runs even if clearing the slot throws. With
        /// disposing false, irrad stays pointing at this object.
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
