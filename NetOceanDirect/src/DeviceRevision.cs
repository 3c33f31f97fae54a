/*
 * Keeps one shared DeviceRevision object over the pointer from Module1.CreateDeviceRevisionApi.
 * getInstance builds it lazily and returns the same object afterwards. Disposing it empties the
 * static slot before DeviceRevisionBase deletes the native pointer, so the next getInstance
 * creates a fresh one.
 */
using System.Runtime.InteropServices;

namespace NetOceanDirect
{
    public unsafe class DeviceRevision : DeviceRevisionBase
    {

        private static DeviceRevision revision = null;
        private DeviceRevision() : base(Module1.CreateDeviceRevisionApi())
        {
        }
        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (revision == this)
            {
                revision = null;
            }
        }
        public static DeviceRevision getInstance()
        {
            if (revision == null)
            {
                revision = new DeviceRevision();
            }
            return revision;
        }

        /// <summary>
        /// The try/finally means the base still deletes the native pointer if clearing the slot
        /// throws. When disposing is false, revision is left referring to this object.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Dispose1();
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
