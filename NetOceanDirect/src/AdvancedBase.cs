/*
 * Owns one native Advance interface pointer and hands it to Module1.delete on disposal. Both
 * Dispose paths end in ReleaseUnmanagedResources. Because that method nulls the pointer after the
 * delete, a repeated Dispose deletes nothing a second time.
 */
using System;
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public partial class AdvancedBase : IDisposable
    {
        /// <summary>
        /// Protected, so the derived type reaches the native interface through it. It stays set
        /// from the constructor until the release.
        /// </summary>
        protected unsafe oceandirect.api.Advance* m_Instance;

        public unsafe AdvancedBase(oceandirect.api.Advance* instance)
        {
            this.m_Instance = instance;
        }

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
            // Dispose(true) is virtual, so a derived override runs first and comes back here
            // through base.Dispose. GC.SuppressFinalize then marks that no finalizer work is left.
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
