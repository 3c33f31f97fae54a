/*
 * Keeps one shared Temperature object whose native pointer comes from
 * Module1.CreateTemperatureApi. getInstance builds it on first use and returns it afterwards.
 * Disposing clears temper before TemperatureBase deletes the pointer, so the next getInstance
 * creates a new object.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class Temperature : TemperatureBase
    {
        private static Temperature temper;

        private Temperature() : base(Module1.CreateTemperatureApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (temper == this)
            {
                temper = null;
            }
        }

        public static Temperature getInstance()
        {
            if (temper == null)
            {
                temper = new Temperature();
            }
            return temper;
        }


        /// <summary>
        /// The finally makes TemperatureBase free the pointer even if Dispose1 throws. On the
        /// non-disposing path temper stays set.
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
