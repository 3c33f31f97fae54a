using System;
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public class AutoNullingBase : IDisposable
    {
        /// <summary>
        /// Native auto nulling interface owned by this wrapper. Null means there is nothing to release.
        /// </summary>
        protected unsafe oceandirect.api.AutoNullingAPI* m_Instance;

        private void Dispose1()
        {
            this.ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Shared release step for both the explicit dispose path and the finalizer path.
        /// </summary>
        private unsafe void ReleaseUnmanagedResources()
        {
            // The null guard skips the delete when no native interface was supplied, or it was
            // already released.
            if (m_Instance != null)
            {
               Module1.delete(m_Instance, 1U);
               m_Instance = null;
            }
            // Keeps this wrapper alive until the native delete has returned.
            GC.KeepAlive(this);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Dispose1();
                return;
            }
            this.ReleaseUnmanagedResources();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppressed after release so the finalizer cannot delete the pointer a second time.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public unsafe AutoNullingBase(oceandirect.api.AutoNullingAPI* instance)
        {
            this.m_Instance = instance;
        }
    }
}
