using System;
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public partial class LedActivityBase : IDisposable
    {
        /// <summary>
        /// Native LED interface owned by this wrapper. Released on dispose or finalization.
        /// </summary>
        protected unsafe oceandirect.api.LedActivityAPI* m_Instance;

        private void Dispose1()
        {
            this.ReleaseUnmanagedResources();
        }

        /// <summary>
        /// True means an explicit Dispose call and false means the finalizer. Both paths release
        /// the native interface.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.Dispose1();
                return;
            }
            this.ReleaseUnmanagedResources();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Skipping finalization after release avoids a second free.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public unsafe LedActivityBase(oceandirect.api.LedActivityAPI* instance)
        {
            this.m_Instance = instance;
        }
    }
}
