/*
 * Keeps one shared Eeprom object whose native pointer comes from Module1.CreateEepromApi.
 * getInstance creates it on demand and reuses it. Disposing clears eprom and then lets EepromBase
 * delete the pointer, so a later getInstance makes a new one.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class Eeprom : EepromBase
    {
        private static Eeprom eprom;
        private Eeprom() : base(Module1.CreateEepromApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (eprom == this)
            {
                eprom = null;
            }
        }
        public static Eeprom getInstance()
        {
            if (eprom == null)
            {
                eprom = new Eeprom();
            }
            return eprom;
        }

        /// <summary>
        /// The finally makes the base release happen even if Dispose1 throws. On the false path
        /// only the pointer is freed and eprom is left set.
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
