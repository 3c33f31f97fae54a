using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    /// <summary>
    /// Shared wrapper for the spectrum acquisition control API. Disposing it affects every holder of the instance.
    /// </summary>
    public unsafe class SpectrumAcquisitionControl : SpectrumAcquisitionControlBase
    {
        private static SpectrumAcquisitionControl spectrumAcquisitionControl;

        private SpectrumAcquisitionControl() : base(Module1.CreateSpectrumAcquisitionControlApi())
        {
        }

        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (spectrumAcquisitionControl == this)
            {
                spectrumAcquisitionControl = null;
            }
        }

        /// <summary>
        /// Lazy creation with no lock. Concurrent first calls may each create an instance.
        /// </summary>
        public static SpectrumAcquisitionControl getInstance()
        {
            if (spectrumAcquisitionControl == null)
            {
                spectrumAcquisitionControl = new SpectrumAcquisitionControl();
            }
            return spectrumAcquisitionControl;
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
