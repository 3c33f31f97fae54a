/*
 * Owns one native DeviceRevisionAPI pointer and frees it through Module1.delete on disposal.
 * Either Dispose branch ends in ReleaseUnmanagedResources, which sets the pointer to null after
 * the delete, so disposing twice frees it only once.
 */
using System;
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public partial class DeviceRevisionBase : IDisposable
    {
        /// <summary>
        /// Protected, so the derived singleton reaches the native interface through it. It keeps
        /// the constructor's value until it is released.
        /// </summary>
        protected unsafe oceandirect.api.DeviceRevisionAPI* m_Instance;

       
        private void Dispose1()
        {
            this.ReleaseUnmanagedResources();
        }

        private unsafe void ReleaseUnmanagedResources()
        {
            // The null guard skips the delete when no native interface was supplied, or it was
            // already released.
            if (m_Instance != null)
            {
               Module1.delete(m_Instance, 1U);
               m_Instance = null;
            }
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
            // Dispose(true) dispatches to the DeviceRevision override, which returns here through
            // base.Dispose. Only then is finalization suppressed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public unsafe DeviceRevisionBase(oceandirect.api.DeviceRevisionAPI* instance)
        {
            this.m_Instance = instance;
        }
    }
}
